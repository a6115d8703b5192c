/*
 * Holds one line of a sale order: its numbering, the catalog item it refers to, prices,
 * quantities, discount settings, attached options (spec, taste and condiments entries) and nested
 * child lines. Identity and printer values prefer the attached ItemData and fall back to locally
 * stored fields. Money values are recomputed on every read from OriginalPrice, SalePrice,
 * DiscountRate, SaleQuantity and the option lists. SaleQuantity takes its sign from ActionType, so
 * a returned line yields negative amounts throughout. The Print* properties combine these amounts
 * and options into printable text.
 */
using System;
using System.Collections.Generic;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// A few getters write state back when read: SalePrice, ProgressState, ChildItems and
    /// ChildAttachAmount. Reading order can therefore change later results.
    /// </summary>
    [Serializable]
    public class SaleItemData : BaseData
    {
        public SaleItemData()
        {
        }
        string m_orderNo = "";
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        string m_hexId = ""; //客户端和服务器端关联ID
        public string HexId
        {
            get { return m_hexId; }
            set { m_hexId = value; }
        }
        SeleItemActionType m_actionType;
        /// <summary>
        /// 菜单行动类型
        /// </summary>
        public SeleItemActionType ActionType
        {
            get { return m_actionType; }
            set { m_actionType = value; }
        }

        string m_recNo;
        /// <summary>
        /// 单号
        /// </summary>
        public string RecNo
        {
            get { return m_recNo; }
            set { m_recNo = value; }
        }

        int m_rowNo;
        /// <summary>
        /// 行号
        /// </summary>
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        int m_parentNo;
        /// <summary>
        /// 父级行号
        /// </summary>
        public int ParentNo
        {
            get { return m_parentNo; }
            set { m_parentNo = value; }
        }

        long m_saleItemId;
        /// <summary>
        /// 销售ID
        /// </summary>
        public long SaleItemId
        {
            get { return m_saleItemId; }
            set { m_saleItemId = value; }
        }

        long m_itemId;
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ItemId
        {
            // Prefers the id from the attached ItemData and uses the stored id only when ItemData
            // is null or its id is 0. ItemCode and ItemName below follow the same rule, with an
            // empty string playing the role of 0.
            get
            {
                if (ItemData == null || ItemData.ItemId == 0)
                {
                    return m_itemId;
                }
                return ItemData.ItemId;
            }
            set { m_itemId = value; }
        }

        string m_itemCode;
        /// <summary>
        /// 编码
        /// </summary>
        public string ItemCode
        {
            get
            {
                if (ItemData == null || string.IsNullOrEmpty( ItemData.ItemCode ))
                {
                    return m_itemCode;
                }
                return ItemData.ItemCode; ;
            }
            set { m_itemCode = value; }
        }

        string m_itemName;
        public string ItemName
        {
            get
            {
                if (ItemData == null || string.IsNullOrEmpty(ItemData.ItemName))
                {
                    return m_itemName;
                }
                return ItemData.ItemName;
            }
            set { m_itemName = value; }
        }

        /// <summary>
        /// Defaults to "1". It is returned only when ItemData, its PrintOptionData or that option's
        /// PrinterNo is missing or empty.
        /// </summary>
        string m_printerNo = "1";
        public string PrinterNo
        {
            get
            {
                // A non-empty printer number from the item's print options always wins over the
                // stored value, so the setter has no visible effect while one exists.
                if (ItemData != null && ItemData.PrintOptionData != null)
                {
                    if (!string.IsNullOrEmpty(ItemData.PrintOptionData.PrinterNo))
                    {
                        return ItemData.PrintOptionData.PrinterNo;
                    }
                }
                return m_printerNo;
            }
            set { m_printerNo = value; }
        }

        public long ItemCategoryId
        {
            get
            {
                // Checks run in order. ItemId -1 gives -1. ItemId 0, or ItemData with CategoryId
                // 0, gives 0. ItemData with a category gives that category. The result is -2 only
                // when ItemData is null and ItemId is neither -1 nor 0. Example: ItemData null and
                // ItemId 42 gives -2.
                if (ItemId == -1) return -1;

                if (ItemId == 0 || (ItemData != null && ItemData.CategoryId == 0)) return 0;

                if (ItemData != null && ItemData.CategoryId != 0)
                {
                    return ItemData.CategoryId;
                }

                return -2;
            }
        }

        public string ItemCategoryName
        {
            get
            {
                // Ids -1 and 0 map to fixed labels before ItemData is consulted.
                if (ItemId == -1)
                {
                    return "临时菜";
                }
                if (ItemId == 0)
                {
                    return "附加费";
                }


                // When ItemData is present but has no CategoryName, ItemCategoryId is 0 or the
                // category id, so the result is the prefix plus that number. The final fixed label
                // is reached only when ItemData is null.
                if (ItemData != null)
                {
                    if (!string.IsNullOrEmpty(ItemData.CategoryName))
                    {
                        return ItemData.CategoryName;
                    }
                    else
                    {
                        if (ItemCategoryId != -2) return "类别" + ItemCategoryId.ToString();
                    }
                }

                return "其它";
            }
        }

        ItemData m_itemData;
        public ItemData ItemData
        {
            get { return m_itemData; }
            set { m_itemData = value; }
        }



        decimal m_originalPrice;
        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice
        {
            get { return m_originalPrice; }
            set { m_originalPrice = value; }
        }

        public decimal OriginalSpecPrice
        {
            get
            {
                // Sums the unit prices of spec entries with non-zero quantity and price, ignoring
                // each entry's quantity. Lines whose ItemData has a ParentId above 0 contribute
                // nothing.
                if (ItemData != null && ItemData.ParentId > 0) return 0;
                if (AttachPropertyItemList == null) return 0;

                decimal f = 0; ;
                foreach (AttachPropertyItemData c in AttachPropertyItemList)
                {
                    if (c.Quantity == 0) continue;
                    if (c.Price == 0) continue;
                    if (c.PropertyCode != "spec") continue;

                    f += c.Price;
                }
                return f;
            }
        }

        /// <summary>
        /// -999999 marks "not set yet". Explicitly assigning that value also counts as unset.
        /// </summary>
        decimal m_salePrice = -999999;
        /// <summary>
        /// 打折后单价
        /// </summary>
        public decimal SalePrice
        {
            get
            {
                // Free and PosPresent lines price at 0 without touching the stored value. If the
                // line leaves those types later, the stored or latched price returns.
                if (DiscountType == DiscountType.Free
                    || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                // The first read outside Free/PosPresent copies OriginalPrice into the field.
                // Changes to OriginalPrice after that no longer reach SalePrice unless it is set
                // again.
                if (m_salePrice == -999999)
                {
                    m_salePrice = OriginalPrice;
                }
                return m_salePrice;
            }
            set { m_salePrice = value; }
        }
        /// <summary>
        /// 打折后单价
        /// </summary>
        public decimal SpecPrice
        {
            get
            {
                // Scales the summed spec price by the percentage rate. Example: spec price 10 and
                // DiscountRate 80 give 8. A derived rate of 0 (SalePrice 0) makes this 0.
                return OriginalSpecPrice * DiscountRate / 100;
            }
        }


        /// <summary>
        /// 原金额
        /// </summary>
        public decimal OriginalAmount
        {
            // Uses the signed SaleQuantity, so a RETURN line gives a negative amount.
            get { return OriginalPrice * SaleQuantity; }
        }

        /// <summary>
        /// 原附加属性金额，已算上数量
        /// </summary>
        public decimal OriginalAttcahAmount
        {
            get
            {
                // Counts every property code, not only spec, weighting each price by its own
                // quantity and the line quantity. Example: price 3, qty 2, SaleQuantity 2 gives
                // 12.
                if (ItemData != null && ItemData.ParentId > 0) return 0;
                if (AttachPropertyItemList == null) return 0;

                decimal f = 0;
                foreach (AttachPropertyItemData c in AttachPropertyItemList)
                {
                    if (c.Quantity == 0) continue;
                    if (c.Price == 0) continue;

                    f += c.Price * c.Quantity * SaleQuantity;

                }
                return f;
            }
        }

        /// <summary>
        /// 原附加属性金额，已算上数量
        /// </summary>
        public decimal OriginalChildAttcahAmount
        {
            get
            {
                // Sums the option prices of each child line times the parent's SaleQuantity only.
                // The child's own quantity is not used here, unlike ChildAttachAmount. Promotion
                // reward lines return 0.
                if (ChildItems == null || ChildItems.Count == 0 || IsPromotionReward) return 0;
                
                decimal f = 0;
                foreach (SaleItemData cSale in ChildItems)
                {
                    if (cSale.AttachPropertyItemList == null) continue;

                    foreach (AttachPropertyItemData c in cSale.AttachPropertyItemList)
                    {
                        if (c.Quantity == 0) continue;
                        if (c.Price == 0) continue;

                        f += c.Price * c.Quantity * SaleQuantity;

                    }
                }
                return f;
            }
        }

        /// <summary>
        /// 原规格金额，已算上数量
        /// </summary>
        public decimal OriginalSpecAmount
        {
            get
            {
                // Spec price with no discount, times the signed line quantity.
                if (IsPromotionReward) return 0;
                
                return OriginalSpecPrice * SaleQuantity;
            }

        }

        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal SaleAmount
        {
            get 
            { 
                // Covers only the base unit price. Spec, taste, condiments and child options are
                // separate amounts.
                return (SalePrice ) * SaleQuantity;
            }
        }

        decimal m_attachAmount = 0.00M;
        /// <summary>
        /// 附加属性金额
        /// </summary>
        public decimal AttachAmount
        {
            get
            { 
                // Lines that are free, presented or promotion rewards carry no option charge.
                // Child lines (ParentId above 0) also return 0, so their options are counted only
                // through the parent.
                if (DiscountType == DiscountType.Free
                    || DiscountType == DiscountType.PosPresent
                    || IsPromotionReward
                ) return 0;

                if (AttachPropertyItemList == null) return 0;


                if (ItemData!=null && ItemData.ParentId > 0) return 0;

                decimal f = 0;
                foreach (AttachPropertyItemData cData in AttachPropertyItemList)
                {
                    // Zero quantities count as 1 here without changing the shared list item; the
                    // Original*, Taste and Condiments amounts skip zero-quantity entries.
                    decimal qty = cData.Quantity;
                    if (qty == 0)
                    {
                        qty = 1;
                    }
                    decimal amount = cData.Price * qty * SaleQuantity;

                    //附加属性，如果是规格,如果有折扣
                    if (cData.PropertyCode == "spec"
                        && DiscountRate >0
                    )
                    {
                        // Only spec entries are discounted, and only when the rate is positive.
                        // Example: spec price 5, qty 0 treated as 1, SaleQuantity 2 and rate 50
                        // give 5. The same entry at rate 0 gives 10.
                        amount *= (DiscountRate / 100);
                    }
                    f += amount;
                }
                return f;

            }
        }

        /// <summary>
        /// 相关菜的附加属性金额
        /// </summary>
        public decimal ChildAttachAmount
        {
            get
            { 
                if (DiscountType == DiscountType.Free
                    || DiscountType == DiscountType.PosPresent
                    || IsPromotionReward
                ) return 0;

                // No child lines gives 0. Child lines are not checked for ParentId here, so every
                // child's options are included.
                if (ChildItems == null || ChildItems.Count == 0) return 0;


                decimal f = 0;
                foreach (SaleItemData cSale in ChildItems)
                {
                    if (cSale.AttachPropertyItemList == null) continue;

                    foreach (AttachPropertyItemData cData in cSale.AttachPropertyItemList)
                    {
                        if (cData.Quantity == 0)
                        {
                            cData.Quantity = 1;
                        }
                        if (cData.PropertyCode == "spec")
                        {
                            // Child extras scale by both the parent and the child quantity, e.g.
                            // price 2, qty 1, parent 3, child 2 gives 12, and spec entries also by
                            // the parent's rate. Zero quantities are rewritten to 1 here.
                            f += cData.Price * cData.Quantity * SaleQuantity * cSale.SaleQuantity *  DiscountRate / 100;
                        }
                        else
                        {
                            // Non-spec child options are charged at full price, whatever the
                            // parent's discount rate.
                            f += cData.Price * cData.Quantity * cSale.SaleQuantity * SaleQuantity;
                        }
                    }
                }
                return f;

            }
        }

        /// <summary>
        /// 规格金额
        /// </summary>
        public decimal SpecAmount
        {
            get
            {
                // Spec price after discount, times the signed line quantity. Promotion rewards are
                // 0.
                if (IsPromotionReward) return 0;
                
                return SpecPrice * SaleQuantity;
            }
        }

        /// <summary>
        /// 口味金额
        /// </summary>
        public decimal TasteAmount
        {
            get
            {
                // Sums only entries coded "taste". Promotion rewards, child lines, a null list,
                // and entries with zero quantity or price add nothing. CondimentsAmount below
                // applies the same rules to "condiments".
                if (IsPromotionReward) return 0;

                if (ItemData != null && ItemData.ParentId > 0) return  0;

                if ( AttachPropertyItemList == null) return 0;

                decimal f = 0;
                foreach ( AttachPropertyItemData c in AttachPropertyItemList )
                {
                    if ( c.Quantity == 0 ) continue;
                    if ( c.Price == 0 ) continue;

                    if (c.PropertyCode == "taste")
                    {
                        f += c.Price * c.Quantity * SaleQuantity;
                    }
                }
                return f;
            }
        }

        /// <summary>
        /// 配料金额
        /// </summary>
        public decimal CondimentsAmount
        {
            get
            {
                if (IsPromotionReward) return 0;

                if (ItemData != null && ItemData.ParentId > 0) return 0;

                if (AttachPropertyItemList == null) return 0;

                decimal f = 0;
                foreach (AttachPropertyItemData c in AttachPropertyItemList)
                {
                    if (c.Quantity == 0) continue;
                    if (c.Price == 0) continue;

                    if (c.PropertyCode == "condiments")
                    {
                        f += c.Price * c.Quantity * SaleQuantity;
                    }
                }
                return f;
 
            }
        }

        decimal m_saleQuantity;
        /// <summary>
        /// 数量
        /// </summary>
        public decimal SaleQuantity 
        {
            get 
            {
                // Magnitude comes from the stored value and sign from ActionType: RETURN gives a
                // negative quantity, every other type a positive one. Example: stored -3 or 3 with
                // RETURN both read as -3, and with SALE as 3.
                int x = 1;
                switch (ActionType)
                {
                    case SeleItemActionType.RETURN:
                        x = -1;
                        break;
                    case SeleItemActionType.SALE:
                    case SeleItemActionType.GIFT:
                        x = 1;
                        break;
                    default:
                        x = 1;
                        break;

                }
                return (decimal)Math.Abs(m_saleQuantity) * x;
            }

            set { m_saleQuantity = value; }
        }

        decimal m_returnQuantity;
        /// <summary>
        /// 以退货数量
        /// </summary>
        public decimal ReturnQuantity
        {
             get { return m_returnQuantity; }
             set { m_returnQuantity = value; }
        }

        decimal m_returnAbleQty;
        /// <summary>
        /// 退货可退数量
        /// </summary>
        public decimal ReturnAbleQty
        {
            get { return m_returnAbleQty; }
            set { m_returnAbleQty = value; }
        }

        decimal m_discountRate;
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal DiscountRate
        {
            get 
            {
                // A stored rate of 0 means "derive it" as a percentage of SalePrice over
                // OriginalPrice. Example: original 20 and sale 15 give 75. A SalePrice of 0,
                // including free lines, gives 0.
                if (m_discountRate == 0)
                {
                    decimal k = OriginalPrice;
                    // An OriginalPrice of 0 is replaced by 1 to avoid dividing by zero. For
                    // example, sale price 12 then gives a rate of 1200.
                    if (k==0) k = 1;
                    if (SalePrice != 0)
                    {
                        return 100 * SalePrice / k;
                    }
                    return 0;
                }
                else
                {
                    return m_discountRate;
                }
            }
            set { m_discountRate = value; }
        }


        string m_memo;
        /// <summary>
        /// 备忘
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        public string AttachPropertyJson
        {
            get;set;
        }

        /// <summary>
        /// Starts as an empty list, but the setter can replace it with null. The amount getters
        /// check for null, while the Print* getters iterate it directly.
        /// </summary>
        List<AttachPropertyItemData> m_attachPropertyItemList = new List<AttachPropertyItemData>();
        /// <summary>
        /// 附加属性
        /// </summary>
        public List<AttachPropertyItemData> AttachPropertyItemList
        {
            get { return m_attachPropertyItemList; }
            set { m_attachPropertyItemList = value; }
        }

        SaleItemData m_owner;
        public SaleItemData Owner 
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        List<SaleItemData> m_childItems = new List<SaleItemData>();
        /// <summary>
        /// 子级菜单项
        /// </summary>
        [JsonIgnore]
        public List<SaleItemData> ChildItems
        {
            // Replaces a null list with a new empty one, so reads always return a list. The list
            // is excluded from JSON serialization.
            get 
            {
                if (m_childItems == null)
                {
                    m_childItems = new List<SaleItemData>();
                }
                return m_childItems; 
            }
            set { m_childItems = value; }
        }
        bool m_isCollapsed = true;
        /// <summary>
        /// 子项已折叠
        /// </summary>
        public bool IsCollapsed 
        {
            get { return m_isCollapsed; }
            set { m_isCollapsed = value; }
        }

        public bool IsAllowDiscount
        {
            get
            {
                // Returns true when ItemData is null. Otherwise returns false for items with
                // CategoryId 0 or whose default option sets IsAllowDiscount to "N".
                if (ItemData != null)
                {
                    if (ItemData.CategoryId == 0 || (ItemData.DefaultOptionData!=null && ItemData.DefaultOptionData.IsAllowDiscount=="N"))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        DiscountReason m_discountReason;
        public DiscountReason DiscountReason
        {
            get { return m_discountReason; }
            set { m_discountReason = value; }
        }

        DiscountType m_discountType;
        public DiscountType DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        decimal m_promotionRewardQuantity;
        /// <summary>
        /// 赠送活动赠送数量
        /// </summary>
        public decimal PromotionRewardQuantity
        {
            get { return m_promotionRewardQuantity; }
            set { m_promotionRewardQuantity = value; }
        }

        public bool IsPromotionReward
        {
            get
            {
                // True only for promotion-reason lines whose effective SalePrice is 0. Reading
                // SalePrice here can latch it from OriginalPrice.
                return DiscountReason == DiscountReason.Promotion && SalePrice == 0;
            }
        }

        string m_isPrintedAccountBill = "0";
        public string IsPrintedAccountBill
        {
            get { return m_isPrintedAccountBill; }
            set { m_isPrintedAccountBill = value; }
        }

        SaleItemProgressStatus m_progressState;
        public SaleItemProgressStatus ProgressState
        {
            get
            {
                // A Default state is rewritten to WaitPrint on first read, so callers never see
                // Default through this property.
                if (m_progressState == SaleItemProgressStatus.Default)
                {
                    m_progressState = SaleItemProgressStatus.WaitPrint;
                }
                return m_progressState; 
            }
            set { m_progressState = value; }
        }

        string m_progressTime;
        public string ProgressTime
        {
            get
            {
                // With no stored time, returns the current time minus ten years, formatted
                // "yyyy-MM-dd HH:mm:ss". It is rebuilt on every read and never stored.
                if (string.IsNullOrEmpty(m_progressTime))
                {
                    DateTime t = DateTime.Now;
                    t = t.AddYears(-10);
                    return t.ToString("yyyy-MM-dd HH:mm:ss");
                }
                return m_progressTime;
            }
            set { m_progressTime = value; }
        }

        string m_TPPaidMeg;
        public string TPPaidMeg
        {
            get { return m_TPPaidMeg; }
            set { m_TPPaidMeg = value; }
        }

        private long m_ServerRowNo;
        public long ServerRowNo
        {
            get { return m_ServerRowNo; }
            set { m_ServerRowNo = value; }
        }

        public Object TempTag { get; set; }

        public string TempId { get; set; }

        public string PrintItemName
        {
            get
            {
                // Builds the printed line as: discount-reason prefix, item name, first spec name
                // in parentheses, taste and condiment lines, then an optional savings line.
                string s = ItemName;

                if (string.IsNullOrEmpty(s))  {
                    if (ItemData != null) {
                        s = ItemData.ItemName;
                    }
                }

                // Only the first spec entry is shown, and only when a name exists.
                AttachPropertyItemData c = AttachPropertyItemList.Find(delegate(AttachPropertyItemData cData)
                    {
                        return cData.PropertyCode == "spec";
                    });

                if (c != null && !string.IsNullOrEmpty(s)) {
                    s = s + "(" + c.PropertyItemName+")";
                }
                
                string discountReasonstr = string.Empty;
                if (!string.IsNullOrEmpty(DiscountReasonText)) {
                    discountReasonstr = "("+DiscountReasonText+")";
                }

                // The reason prefix goes before the name. The option text adds its own leading
                // line breaks.
                s = discountReasonstr + s +this.PrintAttachroperty;

                decimal z = this.SaleAmount+this.SpecAmount;
                decimal z2 = this.OriginalAmount + this.OriginalSpecAmount;
                // A savings line appears only when the undiscounted base-plus-spec amount exceeds
                // the actual amount by at least 0.01. Example: original 30 and actual 24 print
                // savings 6 and discount 80%. On a return, -30 and -24 differ by -6, so nothing is
                // added.
                if (z2 - z >=0.01M)
                {
                    s = s + "\n(优惠:" + (z2 - z).ToString() + ")";
                    decimal k = 0;
                    // When the original total is 0, the printed percentage stays 0 instead of
                    // dividing by zero.
                    if (z2!=0)
                    {
                        k = (z * 100) / z2;
                    }
                    s = s + "(折扣:" + k.ToString("0.##") + "%)";
                }
                return s;
            }
        }


        public string PrintAttachroperty
        {
            get
            {
                string s = "";
                // Taste text comes before condiment text. Each part is empty or starts with its
                // own line break.
                s = this.PrintAttachroperty_Taste + this.PrintAttachroperty_Condiments;
                return s;
            }
        }

        public string PrintAttachroperty_Taste
        {
            get
            {
                string s = "";
                foreach (AttachPropertyItemData c in this.AttachPropertyItemList)
                {
                    if (c.PropertyCode == "taste")
                    {
                        // Priced taste entries show the price, plus the quantity only when above
                        // 1. Unpriced ones show just the name.
                        if (c.Price > 0 )
                        {
                            s = s + "(" + c.PropertyItemName + ":￥" + c.Price;
                            if (c.Quantity > 1)
                            {
                                s = s + "x" + c.Quantity;
                            }
                            s = s + ")";
                        }
                        else
                        {
                            s = s + "(" + c.PropertyItemName + ")";
                        }
                    }
                }

                // The leading line break is added only when at least one taste entry was written.
                if (!string.IsNullOrEmpty(s))
                {
                    s = "\n" + s;
                }

                return s;
            }
        }

        public string PrintAttachroperty_Condiments
        {
            get
            {
                string s = "";
                foreach (AttachPropertyItemData c in this.AttachPropertyItemList)
                {
                    if (c.PropertyCode == "condiments")
                    {
                        if (c.Price > 0)
                        {
                            // Condiments always show their quantity, with the price only when it
                            // is positive.
                            s = s + "(" + c.PropertyItemName + ":￥" + c.Price + "x"+c.Quantity+ ")";
                        }
                        else
                        {
                            s = s + "(" + c.PropertyItemName + ":x" + c.Quantity + ")";
                        }
                    }
                }

                if (!string.IsNullOrEmpty(s))
                {
                    s = "\n" + s;
                }

                return s;
            }
        }

        public string PrintKitAttachroperty_Taste
        {
            get
            {
                string s = "";
                // Same selection as the taste text, but without prices and without a leading line
                // break.
                foreach (AttachPropertyItemData c in this.AttachPropertyItemList)
                {
                    if (c.PropertyCode == "taste")
                    {
                        if (c.Quantity > 1)
                        {
                            s = s + "(" + c.PropertyItemName + ":x" + c.Quantity + ")";
                        }
                        else
                        {
                            s = s + "(" + c.PropertyItemName + ")";
                        }
                    }
                }

                return s;
            }
        }

        public string PrintKitAttachroperty_Condiments
        {
            get
            {
                string s = "";
                foreach (AttachPropertyItemData c in this.AttachPropertyItemList)
                {
                    if (c.PropertyCode == "condiments")
                    {
                        // Every condiment shows its quantity, with no price and no leading line
                        // break.
                        s = s + "(" + c.PropertyItemName + ":x" + c.Quantity + ")";
                    }
                }

                return s;
            }
        }

        public string DiscountReasonText
        {
            get
            {
                // Computed on each read from the whole line by SaleOrderTool.GetDisocuntText.
                // PrintItemName adds it only when it is non-empty.
                return SaleOrderTool.GetDisocuntText(this);
            }
        }
    }
}
