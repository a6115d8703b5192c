namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder {
    using Newtonsoft.Json;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// The attribute is required by Clone, which runs the instance through BinaryFormatter; every
    /// private field, including Owner, ItemData, TempTag and both lists, goes into the copy.
    /// </summary>
    [Serializable]
    public class SaleItemData : BaseData
    {
        /// <summary>
        /// Drives the sign of SaleQuantity and of every attachment sum below: RETURN gives -1, and
        /// any other value gives +1.
        /// </summary>
        private SeleItemActionType m_actionType;
        private string m_orderNo = "";
        private string m_hexId = "";
        /// <summary>
        /// AdjustPriceReson returns an empty reason for any record number that contains "-".
        /// </summary>
        private string m_recNo;
        private int m_rowNo;
        private int m_returnRowNo;
        private int m_parentNo;
        private long m_saleItemId;
        /// <summary>
        /// Used only as a fallback: the ItemId getter returns this value when ItemData is null or
        /// its ItemId is 0.
        /// </summary>
        private long m_itemId;
        /// <summary>
        /// The fallback name, code and unit fields are returned only when ItemData is null or its
        /// own value is empty.
        /// </summary>
        private string m_itemName;
        private string m_itemFlavorName;
        private string m_itemCode;
        private string m_unitName;
        /// <summary>
        /// The default printer number. The PrinterNo getter overwrites this field whenever ItemData
        /// supplies a non-empty printer.
        /// </summary>
        private string m_printerNo = "1";
        /// <summary>
        /// "Z" is the unresolved state for LabelPrint. The getter replaces it with the item's value
        /// once, and after that the field is never re-read from ItemData.
        /// </summary>
        private string m_labelPrint = "Z";
        private ItemData m_itemData;
        /// <summary>
        /// The OriginalPrice getter can overwrite this field with the price of a spec attachment
        /// when IsPriceChange is "Y".
        /// </summary>
        private decimal m_originalPrice;
        /// <summary>
        /// The SalePrice getter treats this exact value as "not set" and copies OriginalPrice into
        /// the field on the first read. Any explicit set, including 0, ends that behavior.
        /// </summary>
        private decimal m_salePrice = -999999M; // 标记
        /// <summary>
        /// The VipPrice getter overwrites this field from spec attachments on every read, so a set
        /// value survives only while no spec entry exists.
        /// </summary>
        private decimal m_vipPrice;
        private string m_isCurrentPrice = "N";
        private decimal m_ItemvipPrice;
        /// <summary>
        /// The stored magnitude of the quantity. SaleQuantity ignores the sign kept here, applies
        /// the ActionType sign, and writes the value back rounded to four decimals.
        /// </summary>
        private decimal m_saleQuantity = 0;
        /// <summary>
        /// ProgressState reads this field. A line whose SaleQuantity is 0 while this is above 0 is
        /// reported as returned.
        /// </summary>
        private decimal m_returnsaleQuantity = 0;
        private decimal m_returnQuantity = 0;
        private decimal m_returnAbleQty;
        private bool m_overSale = false;
        /// <summary>
        /// A stored 0 or 100 makes DiscountRate derive the rate from prices instead of returning
        /// the field.
        /// </summary>
        private decimal m_discountRate;
        private string m_memo = "";
        /// <summary>
        /// Starts non-null, but the setter accepts null. SpecNewName, PrintItemName, the
        /// print-string getters and PackageItemRealAmount read the list without a null check.
        /// </summary>
        private List<AttachPropertyItemData> m_attachPropertyItemList = new List<AttachPropertyItemData>();
        /// <summary>
        /// The package parent of a child line. ChildAttcahPrice-style getters on the parent read
        /// children, while package pricing and the add-price text on the child read this
        /// back-reference.
        /// </summary>
        private SaleItemData m_owner;
        /// <summary>
        /// The ChildItems getter recreates this list when it is null, so callers never see null
        /// through the property.
        /// </summary>
        private List<SaleItemData> m_childItems = new List<SaleItemData>();
        private bool m_isCollapsed = true;
        private decimal m_promotionRewardQuantity;
        private string m_promotionName = "";
        private long m_promotionID;
        private short m_promotionIsUpload;
        /// <summary>
        /// A string flag, defaulting to "0".
        /// </summary>
        private string m_isPrintedAccountBill = "0";
        private long m_itemDetailId = 0;
        private decimal m_packageAddPrice = 0;
        /// <summary>
        /// The AdjustPriceReson getter can rewrite this field when the reason is not one of the
        /// four explicit values it checks first.
        /// </summary>
        private DiscountReason m_discountReason;
        private DiscountType m_discountType;
        private string m_isdiscount = "Y";
        private string m_isweight = "N";
        private string m_isAllowCouponPay = "Y";
        private string m_isAllowMemberPay = "Y";
        /// <summary>
        /// 0 means unset. The ProgressState getter replaces it with WaitPrint on first read.
        /// </summary>
        private SaleItemProgressStatus m_progressState;
        /// <summary>
        /// When this is empty, ProgressTime returns a fresh timestamp ten years in the past and
        /// stores nothing.
        /// </summary>
        private string m_progressTime;
        /// <summary>
        /// 0 means unset. The WeightState getter replaces it with FinishWeight.
        /// </summary>
        private SaleItemWeightStatus m_weightState;
        private string m_TPPaidMeg;

        private long m_ServerRowNo;
        private bool m_weightConfrim = true;
        private decimal m_boxPrice = 0;
        private decimal m_boxNum = 0;
        /// <summary>
        /// OriginalRealAmount and SaleRealAmount return these stored totals only when they are
        /// non-zero and DiscountType is None. Otherwise they recompute price times quantity.
        /// </summary>
        private decimal m_originalAmount;
        private decimal m_saleAmount;
        /// <summary>
        /// Shown as a negative amount by SaleAmountView and SaleQuantityView for an ItemId -1 line
        /// of type FullReductionGift or FullCapacity.
        /// </summary>
        private decimal m_favamount;
        private string m_ItemNewCategoryName = "";
        private long m_ItemNewCategoryId;
        private long m_ItemNewSubdId;
        private string m_ItemNewSubName = "";
        private string m_PictureData_FileName = "";
        private string m_sxid = "";
        private int m_custNum;
        private OrderFromType m_fromType;
        private string m_operCode = "";
        private string m_ischeck = "0";
        private int m_isUseCoupon = 0;
        private string m_CouponNo = "";
        private PremiumData m_premiumData;
        private long m_waiterid;
        private long m_marketerid;
        /// <summary>
        /// 销售员
        /// </summary>
        private long m_saleterId;
        /// <summary>
        /// 出品打折
        /// </summary>
        private long m_itemOperId;

        private long m_spellItemId = 0;
        /// <summary>
        /// While true, PrintItemName appends PrintAttachroperty (add-price, taste and condiment
        /// text) to the printed name.
        /// </summary>
        private bool m_IsFlavorAdditives = true;
        /// <summary>
        /// When true, PrintAttachroperty_Discount returns an empty string.
        /// </summary>
        private bool m_IsReturnPrint;

        // 记录提退次数
        private List<long> m_refundNoteIds = new List<long>(); 

        // 是否已经下单
        private bool m_OrderPlaced = false;

        /// <summary>
        /// 是否商品属性价格改变
        /// </summary>
        public string IsPriceChange { get; set; } = "N";

        /// <summary>
        /// 附加方式对应坐标json
        /// </summary>
        public string AttachPositionJson { get; set; } = "[]";

        /// <summary>
        /// The constructor does nothing. All defaults, including the -999999 and "Z" markers, come
        /// from the field initializers.
        /// </summary>
        public SaleItemData()
        {

        }

        /// <summary>
        /// 销售单号
        /// </summary>
        public string OrderNo
        {
            // Equals compares this value only when called with isEqualOrder true.
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        /// <summary>
        /// 16进制的Id
        /// </summary>
        public string HexId
        {
            get { return m_hexId; }
            set { m_hexId = value; }
        }

        /// <summary>
        /// 交易动作类型
        /// </summary>
        public SeleItemActionType ActionType
        {
            // Changing this flips the sign of SaleQuantity and of the derived amounts on their
            // next read, because none of them cache the sign.
            get { return m_actionType; }
            set { m_actionType = value; }
        }


        /// <summary>
        /// 销售单内的主键
        /// </summary>
        public string RecNo
        {
            get { return m_recNo; }
            set { m_recNo = value; }
        }

        /// <summary>
        /// 行号
        /// </summary>
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        // 退货回写行号
        public int ReturnRowNo
        {
            get { return m_returnRowNo; }
            set { m_returnRowNo = value; }
        }

        /// <summary>
        /// 父级关联本条明细的行记录号
        /// </summary>
        public int ParentNo
        {
            get { return m_parentNo; }
            set { m_parentNo = value; }
        }

        /// <summary>
        ///  销售的ItemId
        /// </summary>
        public long SaleItemId
        {
            get { return m_saleItemId; }
            set { m_saleItemId = value; }
        }



        /// <summary>
        /// 方法内改动Itemid会导致提取Itemdata 错误，故新增itemid ，提取Itemid先取m_itemid
        /// </summary>
        public long ItemId
        {
            // Prefers ItemData.ItemId and falls back to m_itemId when ItemData is null or its id
            // is 0. The setter writes only m_itemId, so a set value is invisible while ItemData
            // carries a non-zero id.
            get
            {
                if (this.ItemData == null || this.ItemData.ItemId == 0)
                {
                    return m_itemId;
                }
                else
                {
                    return this.ItemData.ItemId;
                }
            }
            set { m_itemId = value; }
        }

        /// <summary>
        /// Returns the PropertyItemId of the first spec attachment whose Checked is "1". It returns
        /// 0 when there is no such entry or when the list is null.
        /// </summary>
        public long SpecId
        {
            get
            {
                if (this.AttachPropertyItemList != null)
                {
                    AttachPropertyItemData obj = this.AttachPropertyItemList.Find(x => x.PropertyCode == "spec" && x.Checked == "1");
                    if (obj == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return obj.PropertyItemId;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Uses the same lookup as SpecId (first spec entry with Checked "1") and returns its name.
        /// It returns "" when there is no such entry or the list is null.
        /// </summary>
        public string SpecName
        {
            get
            {
                if (this.AttachPropertyItemList != null)
                {
                    AttachPropertyItemData obj = this.AttachPropertyItemList.Find(x => x.PropertyCode == "spec" && x.Checked == "1");
                    if (obj == null)
                    {
                        return "";
                    }
                    else
                    {
                        return obj.PropertyItemName;
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        // 改为只读属性用于提取规格
        public string SpecNewName
        {
            // Unlike SpecName, this ignores Checked and takes the first spec entry of any state.
            // It expects AttachPropertyItemList to be non-null.
            get
            {
                AttachPropertyItemData f = AttachPropertyItemList.Find(x => x.PropertyCode == "spec");
                if (f != null)
                {
                    return f.PropertyItemName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 菜号
        /// </summary>
        public string ItemCode
        {
            // Returns ItemData.ItemCode when it is non-empty, otherwise the local field. Code
            // elsewhere in the class compares this value against "position".
            get
            {
                if (this.ItemData == null || string.IsNullOrEmpty(this.ItemData.ItemCode))
                {
                    return m_itemCode;
                }
                else
                {
                    return this.ItemData.ItemCode;
                }
            }
            set { m_itemCode = value; }
        }

        /// <summary>
        /// 菜名
        /// </summary>
        public string ItemName
        {
            // Follows the same preference as ItemCode: a non-empty ItemData name wins over the
            // locally set one.
            get
            {
                if (this.ItemData == null || string.IsNullOrEmpty(this.ItemData.ItemName))
                {
                    return m_itemName;
                }
                else
                {
                    return this.ItemData.ItemName;
                }
            }
            set { m_itemName = value; }
        }

        public string ItemFlavorName
        {
            get { return m_itemFlavorName; }
            set { m_itemFlavorName = value; }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            // Follows the same preference as ItemCode: a non-empty ItemData unit name wins over
            // the local field.
            get
            {
                if (this.ItemData == null || string.IsNullOrEmpty(this.ItemData.UnitName))
                {
                    return m_unitName;
                }
                else
                {
                    return this.ItemData.UnitName;
                }
            }
            set { m_unitName = value; }
        }

        public string PrinterNo
        {
            // Each read copies the item's non-empty printer number into m_printerNo. A value set
            // earlier is therefore replaced on the next read whenever ItemData supplies one, and
            // is kept only when ItemData, its print options or their printer number is missing.
            get
            {
                if (ItemData != null)
                {
                    if (ItemData.PrintOptionData != null)
                    {
                        if (!string.IsNullOrEmpty(ItemData.PrintOptionData.PrinterNo))
                        {
                            m_printerNo = ItemData.PrintOptionData.PrinterNo;
                        }
                    }
                }
                return m_printerNo;
            }
            set { m_printerNo = value; }
        }

        public string LabelPrint
        {
            // The item's label-print value is consulted only while the field still holds "Z". If
            // ItemData gives nothing, "Z" itself is returned. Once resolved or explicitly set,
            // later changes to ItemData have no effect.
            get
            {
                if (m_labelPrint == "Z")
                {
                    if (ItemData != null)
                    {
                        if (ItemData.PrintOptionData != null)
                        {
                            if (!string.IsNullOrEmpty(ItemData.PrintOptionData.LabelPrintOpened))
                            {
                                m_labelPrint = ItemData.PrintOptionData.LabelPrintOpened;
                            }
                        }
                    }
                }
                return m_labelPrint;
            }
            set { m_labelPrint = value; }
        }

        /// <summary>
        /// 商品类别Id
        /// </summary>
        [JsonIgnore]
        public long ItemCategoryId
        {
            // ItemId values -1, -2 and -4 are returned unchanged as the category id. Otherwise it
            // returns the item's non-zero CategoryId, and -2 when neither applies.
            get
            {
                if (ItemId == -1 || ItemId == -2 || ItemId == -4)
                {
                    return ItemId;
                }
                if (ItemData != null && ItemData.CategoryId != 0)
                {
                    return ItemData.CategoryId;
                }
                return -2;
            }
        }

        /// <summary>
        /// 商品细分Id
        /// </summary>
        [JsonIgnore]
        public long ItemSubdId
        {
            // Only ItemId -1 passes through unchanged. Other lines use ItemData.SubdId when it is
            // non-zero, else -2.
            get
            {
                if (ItemId == -1)
                {
                    return -1;
                }
                if (ItemData != null && ItemData.SubdId != 0)
                {
                    return ItemData.SubdId;
                }
                return -2;
            }
        }

        [JsonIgnore]
        public string ItemSubName
        {
            // Checks run in a fixed order: ItemId -1 first, then Memo "Premium" or "PremiumItem",
            // each giving a fixed label. Only after that is the item's sub name used, and "" is
            // returned when none applies.
            get
            {
                if (ItemId == -1)
                {
                    return "临时菜";
                }
                if (this.Memo == "Premium" || this.Memo == "PremiumItem")
                {
                    return "附加费";
                }
                if (ItemData != null && !string.IsNullOrEmpty(ItemData.SubName))
                {
                    return ItemData.SubName;
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// 商品类别名称
        /// </summary>
        [JsonIgnore]
        public string ItemCategoryName
        {
            // Uses the same first two checks as ItemSubName, then the item's CategoryName. When
            // the name is empty and ItemCategoryId is not -2, it returns a generated label: for
            // CategoryId 7 with no name it gives "类别7". Otherwise it returns "其它".
            get
            {
                if (ItemId == -1)
                {
                    return "临时菜";
                }
                if (this.Memo == "Premium" || this.Memo == "PremiumItem")
                {
                    return "附加费";
                }
                if (ItemData != null)
                {
                    if (!string.IsNullOrEmpty(ItemData.CategoryName))
                    {
                        return ItemData.CategoryName;
                    }
                    else if (ItemCategoryId != -2)
                    {
                        return "类别" + ItemCategoryId.ToString();
                    }
                }
                return "其它";

            }
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        public ItemData ItemData
        {
            // Most name, price, category, print and commission getters read this object first.
            // Replacing it changes their results on the next read.
            get { return m_itemData; }
            set { m_itemData = value; }
        }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice
        {
            // Normally returns the stored m_originalPrice, but when IsPriceChange is "Y" a spec
            // attachment's price can replace the stored value while reading.
            get
            {
                if (this.AttachPropertyItemList != null)
                {
                    foreach (var attach in this.AttachPropertyItemList)
                    {
                        // This normalization writes into the shared attachment entries, so it also
                        // changes what the later attachment sums see.
                        if (attach.Quantity == 0)
                        {
                            attach.Quantity = 1;
                        }
                        // Every matching spec entry overwrites the field, so the last one wins. A
                        // spec priced 12 with quantity 2 makes the original price 24, and that
                        // value stays stored afterwards.
                        if (attach.PropertyCode == "spec" && attach.Price > 0 && attach.Quantity > 0 && this.IsPriceChange == "Y")
                        {
                            this.m_originalPrice = attach.Price * attach.Quantity;
                        }
                    }
                }
                return m_originalPrice;
            }
            set { m_originalPrice = value; }
        }


        public decimal BeforePrice { get; set; }

        /// <summary>
        ///已选的规格原价
        /// </summary>
        [JsonIgnore]
        public decimal OriginalSpecPrice
        {
            get
            {                
                return 0;
            }
        }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice
        {
            // A sale price that was never set follows OriginalPrice. Free and PosPresent lines
            // always report 0 without touching the stored value.
            get
            {
                // This check comes before the marker test, so a free line whose price was never
                // set leaves m_salePrice at the marker.
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                // On the first read the current OriginalPrice is copied in. Later changes to
                // OriginalPrice no longer affect SalePrice.
                if (m_salePrice == -999999)
                {
                    m_salePrice = OriginalPrice;
                }
                return m_salePrice;
            }
            set { m_salePrice = value; }
        }

        /// <summary>
        /// 打折后的规格价格
        /// </summary>
        [JsonIgnore]
        public decimal SpecPrice
        {
            get
            {
                return this.OriginalSpecPrice * DiscountRate / 100;
            }
        }



        /// <summary>
        /// 采用打折前附加价格
        /// </summary>
        [JsonIgnore]
        public decimal AttcahPrice
        {

            // A per-line total (not multiplied by SaleQuantity) of all non-spec attachment prices
            // on this line, with the sign taken from ActionType. It is zero for free or present
            // lines and for package children (ItemData.ParentId above 0).
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (AttachPropertyItemList == null)
                {
                    return 0;
                }
                if (ItemData != null && ItemData.ParentId > 0)
                {
                    return 0;
                }
                if (this.AttachPropertyItemList == null)
                {
                    return 0;
                }

                decimal m_attachPrice = 0;
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    // This rewrites zero quantities to 1 in the shared list, so an entry entered
                    // with quantity 0 is counted once.
                    if (item.Quantity == 0)
                    {
                        item.Quantity = 1;
                    }
                    if (item.PropertyCode == "spec")
                    {
                        continue;
                    }
                    // Math.Abs drops any sign stored on the entry, so only ActionType decides the
                    // sign.
                    int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                    // A taste priced 3 with quantity 2 on a RETURN line adds -6.
                    m_attachPrice += Math.Abs(item.Price * item.Quantity) * num;
                }
                return m_attachPrice;
            }
        }

        /// <summary>
        /// 子项打折前附加价格
        /// </summary>
        [JsonIgnore]
        public decimal ChildAttcahPrice
        {
            // Sums the non-spec attachment prices of all child lines, per line (not times
            // quantity). Free or present parents and parents without children give 0.
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (this.ChildItems == null || this.ChildItems.Count == 0)
                {
                    return 0;
                }

                decimal m_childAttachPrice = 0;
                foreach (SaleItemData item in this.ChildItems)
                {
                    if (item.AttachPropertyItemList != null)
                    {
                        foreach (AttachPropertyItemData attachItem in item.AttachPropertyItemList)
                        {
                            if (attachItem.Quantity == 0)
                            {
                                attachItem.Quantity = 1;
                            }
                            if (attachItem.PropertyCode == "spec")
                            {
                                continue;
                            }
                            // When the parent has no position list and is not itself a position
                            // item (checked by IsItemPosition and ItemCode; a null ItemData counts
                            // as not), each entry is added as stored: no Abs and no ActionType
                            // sign.
                            if (this.AttachPositionItemList == null || !this.AttachPositionItemList.Any())
                            {
                                if (this.ItemData?.IsItemPosition != "Y" && this.ItemData?.ItemCode != "position")
                                {
                                    m_childAttachPrice += attachItem.Price * attachItem.Quantity;
                                    continue;
                                }
                            }
                            int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                            // This reads the raw m_progressState field, not ProgressState, so a
                            // line that ProgressState would derive as returned still counts here
                            // until that getter has run.
                            if (SaleQuantity == 0 || m_progressState == SaleItemProgressStatus.Return)
                            {
                                num = 0;
                            }
                            // For position-style parents, a child taste priced 2 with quantity 3
                            // adds 6 on a sale and -6 on a return.
                            m_childAttachPrice += Math.Abs(attachItem.Price * attachItem.Quantity) * num;
                        }
                    }
                }
                return m_childAttachPrice;
            }
        }


        /// <summary>
        /// 原总额合计
        /// </summary>
        [JsonIgnore]
        public decimal OriginalAmount
        {
            get
            {
                return m_originalAmount;
            }
            set
            {
                m_originalAmount = value;
            }
        }

        /// <summary>
        /// 实际原价合计 （由 销售价 * 数量）
        /// </summary>
        [JsonIgnore]
        public decimal OriginalRealAmount
        {
            // Original price times the signed quantity, unless a non-zero stored OriginalAmount
            // exists on an undiscounted line.
            get
            {
                // The stored total is ignored as soon as any DiscountType is set, even if it is
                // non-zero.
                if (this.OriginalAmount != 0 && this.DiscountType == DiscountType.None)
                {
                    return OriginalAmount;
                }

                // An original price of 20 with 3 units gives 60. On a RETURN line the quantity
                // reads -3, giving -60.
                return this.OriginalPrice * this.SaleQuantity;
            }
        }

        /// <summary>
        /// 实际价格合计 （由 销售价 * 数量）
        /// </summary>
        [JsonIgnore]
        public decimal SaleRealAmount
        {
            // Mirrors OriginalRealAmount but uses SalePrice, so a Free or PosPresent line gives 0
            // unless a stored SaleAmount is used under DiscountType None.
            get
            {
                if (this.SaleAmount != 0 && this.DiscountType == DiscountType.None)
                {
                    return SaleAmount;
                }
                return this.SalePrice * this.SaleQuantity;
            }
        }



        /// <summary>
        /// 采用原价的属性价格
        /// </summary>
        [JsonIgnore]
        public decimal OriginalAttcahAmount
        {
            // The original-price total of this line's non-spec attachments. Entries with zero
            // quantity or price are skipped here without being normalized, and package children
            // give 0.
            get
            {
                if (this.ItemData != null && this.ItemData.ParentId > 0)
                {
                    return 0;
                }
                if (this.AttachPropertyItemList == null)
                {
                    return 0;
                }
                decimal m_attachAmout = 0;
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.Quantity == 0 || item.Price == 0)
                        continue;
                    if (item.PropertyCode == "spec")
                    {
                        continue;
                    }
                    // && binds tighter than ||, so this reads as "a non-empty position list" or
                    // "the item is a position item".
                    if (this.AttachPositionItemList != null && this.AttachPositionItemList.Any() || this.ItemData?.IsItemPosition == "Y")
                    {
                        int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                        // For position-style lines each entry counts once per line, with the
                        // ActionType sign, or 0 when the line has no quantity.
                        if (this.SaleQuantity == 0)
                        {
                            num = 0;
                        }
                        m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                        continue;
                    }
                    // Entries not tied to the item quantity count once per line, with the
                    // ActionType sign.
                    if (!item.IsItemNumEqual)
                    {
                        int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                        m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                        continue;
                    }
                    // Tied entries scale with the signed SaleQuantity. A taste priced 2 with
                    // quantity 1 on a return of 3 gives 2 × 1 × -3 = -6.
                    m_attachAmout += (item.Price * item.Quantity)*SaleQuantity;
                }
                return m_attachAmout;
            }
        }

        /// <summary>
        /// 采用原价的属性价格
        /// </summary>
        [JsonIgnore]
        public decimal OriginalChildAttcahAmount
        {
            // Sums the original-price attachment totals of all children except position children.
            // It returns 0 when there are no children or when the line is a promotion reward.
            get
            {
                if (this.ChildItems == null || this.ChildItems.Count == 0)
                {
                    return 0;
                }
                if (this.IsPromotionReward)
                {
                    return 0;
                }
                decimal m_childAttachAmout = 0;
                foreach (SaleItemData item in this.ChildItems)
                {
                    // 子级菜位 在父级自动计算了   下面的再计算 就重复了
                    if (item.ItemCode == "position")
                        continue;
                    if (item.AttachPropertyItemList != null)
                    {
                        foreach (AttachPropertyItemData attachItem in item.AttachPropertyItemList)
                        {
                            if (attachItem.Quantity == 0 || attachItem.Price == 0)
                                continue;
                            if (attachItem.PropertyCode == "spec")
                            {
                                continue;
                            }

                            // The sign for untied child entries comes from the parent's
                            // ActionType, not the child's.
                            if (!attachItem.IsItemNumEqual)
                            {
                                int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                                m_childAttachAmout += Math.Abs(attachItem.Price * attachItem.Quantity) * num;
                                continue;
                            }
                            // Tied child entries scale by the child's own SaleQuantity, which
                            // carries the child's ActionType sign.
                            m_childAttachAmout += (attachItem.Price * attachItem.Quantity) * item.SaleQuantity;
                        }
                    }

                }

                return m_childAttachAmout;
            }
        }


        /// <summary>
        /// 子菜加价:采用原价
        /// </summary>
        [JsonIgnore]
        public decimal OriginalChildddPriceAmount
        {
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (this.ChildItems == null || this.ChildItems.Count == 0)
                {
                    return 0;
                }

                decimal m_childAttachAmout = 0;
                foreach (SaleItemData item in this.ChildItems)
                {
                    if (item.PackageAddPrice == 0)
                    {
                        continue;
                    }
                    else
                    {
                        m_childAttachAmout += item.PackageAddPrice * item.SaleQuantity * this.SaleQuantity;
                        continue;
                    }

                }

                return 0;
            }
        }



        /// <summary>
        /// 原规格价格合计
        /// </summary>
        [JsonIgnore]
        public decimal OriginalSpecAmount
        {
            get
            {
                return this.OriginalSpecPrice * this.SaleQuantity;
            }
        }




        /// <summary>
        /// 实际价格合计
        /// </summary>
        public decimal SaleAmount
        {
            get
            {
                return m_saleAmount;
            }
            set
            {
                m_saleAmount = value;
            }
        }


        /// <summary>
        /// 已选择属性的折后价格
        /// </summary>
        [JsonIgnore]
        public decimal AttachAmount
        {
            // The discounted counterpart of OriginalAttcahAmount. It differs in four ways: free or
            // present lines give 0, zero quantities are normalized to 1 instead of skipped, the
            // position test also accepts ItemCode "position", and a line in Return progress
            // contributes 0.
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (this.ItemData != null && this.ItemData.ParentId > 0)
                {
                    return 0;
                }
                if (this.AttachPropertyItemList == null)
                {
                    return 0;
                }
                decimal m_attachAmout = 0;
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    // The rewrite persists, so a later OriginalAttcahAmount read no longer skips
                    // this entry.
                    if (item.Quantity == 0)
                    {
                        item.Quantity = 1;
                    }
                    if (item.PropertyCode == "spec")
                    {
                        continue;
                    }
                    // Position-style lines count each entry once per line, ignoring the quantity
                    // of the line.
                    if (this.AttachPositionItemList != null && this.AttachPositionItemList.Any() || this.ItemData?.IsItemPosition == "Y" || this.ItemData?.ItemCode == "position")
                    {
                        int actionSign = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                        // Like ChildAttcahPrice, this tests the raw field rather than the
                        // ProgressState property.
                        if (this.SaleQuantity == 0 || m_progressState == SaleItemProgressStatus.Return)
                        {
                            actionSign = 0;
                        }
                        m_attachAmout += Math.Abs(item.Price * item.Quantity) * actionSign;
                    }
                    else
                    {
                        // Untied entries count once per line with the ActionType sign. Tied ones
                        // scale with the signed SaleQuantity.
                        if (!item.IsItemNumEqual)
                        {
                            int actionSign = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                            m_attachAmout += Math.Abs(item.Price * item.Quantity) * actionSign;
                            continue;
                        }
                        m_attachAmout += (item.Price * item.Quantity) * SaleQuantity;
                    }
                }
                return m_attachAmout;
            }
        }


        /// <summary>
        /// 已选择属性的折后价格
        /// </summary>
        [JsonIgnore]
        public decimal ChildAttachAmount
        {
            // The discounted counterpart of OriginalChildAttcahAmount. It also gives 0 when the
            // parent is free or present, or when the parent's SaleQuantity is 0.
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (this.ChildItems == null || this.ChildItems.Count == 0)
                {
                    return 0;
                }
                if (this.SaleQuantity == 0)
                {
                    return 0;
                }
                decimal m_childAttachAmout = 0;
                foreach (SaleItemData item in this.ChildItems)
                {
                    // Position children are skipped, as in OriginalChildAttcahAmount.
                    if (item.ItemCode == "position")
                        continue;
                    if (item.AttachPropertyItemList != null)
                    {
                        foreach (AttachPropertyItemData attachItem in item.AttachPropertyItemList)
                        {
                            // The 0-to-1 rewrite here also changes the child's own entries for its
                            // later reads.
                            if (attachItem.Quantity == 0)
                            {
                                attachItem.Quantity = 1;
                            }
                            if (attachItem.PropertyCode == "spec")
                            {
                                continue;
                            }

                            if (!attachItem.IsItemNumEqual)
                            {
                                int actionSign = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                                m_childAttachAmout += Math.Abs(attachItem.Price * attachItem.Quantity) * actionSign;
                                continue;
                            }

                            // A child of 2 units with a tied condiment priced 3 gives 3 × 1 × 2 ×
                            // 1 = 6 under a SALE parent. Both the child's SaleQuantity sign and
                            // the parent's sign apply.
                            int tiedActionSign = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                            m_childAttachAmout += (attachItem.Price * attachItem.Quantity) * item.SaleQuantity * tiedActionSign;
                        }
                    }

                }

                return m_childAttachAmout;
            }
        }

        /// <summary>
        /// 子菜加价
        /// </summary>
        [JsonIgnore]
        public decimal ChildddPriceAmount
        {
            get
            {
                if (DiscountType == DiscountType.Free || DiscountType == DiscountType.PosPresent)
                {
                    return 0;
                }
                if (this.ChildItems == null || this.ChildItems.Count == 0)
                {
                    return 0;
                }

                decimal m_childAttachAmout = 0;
                foreach (SaleItemData item in this.ChildItems)
                {
                    if (item.PackageAddPrice == 0)
                    {
                        continue;
                    }
                    else
                    {
                        m_childAttachAmout += item.PackageAddPrice * item.SaleQuantity * this.SaleQuantity;
                        continue;
                    }

                }

                return 0;
            }
        }


        /// <summary>
        /// 折后规格价格合计
        /// </summary>
        [JsonIgnore]
        public decimal SpecAmount
        {
            get
            {
                return this.SpecPrice * this.SaleQuantity;
            }
        }

        /// <summary>
        /// 已选择口味对应价格
        /// </summary>
        [JsonIgnore]
        public decimal TasteAmount
        {

            // Only entries coded taste count, using the same position, tied and untied rules as
            // OriginalAttcahAmount. Unlike AttachAmount, there is no Free or PosPresent check.
            get
            {
                if (this.ItemData != null && this.ItemData.ParentId > 0)
                {
                    return 0;
                }
                if (this.AttachPropertyItemList == null)
                {
                    return 0;
                }
                decimal m_attachAmout = 0;
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.Quantity == 0 || item.Price == 0)
                        continue;

                    // The taste test is repeated on both sides because && binds tighter than ||.
                    if (item.PropertyCode == "taste" && this.AttachPositionItemList != null && this.AttachPositionItemList.Any() || item.PropertyCode == "taste" && this.ItemData?.IsItemPosition == "Y")
                    {
                        int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                        if (this.SaleQuantity == 0)
                        {
                            num = 0;
                        }
                        m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                    }
                    else if (item.PropertyCode == "taste")
                    {
                        if (!item.IsItemNumEqual)
                        {
                            int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                            m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                            continue;
                        }
                        // A tied taste priced 1.5 with quantity 1 on a 4-unit sale gives 6.
                        m_attachAmout += (item.Price * item.Quantity) * this.SaleQuantity;
                    }
                }
                return m_attachAmout;
            }
        }

        /// <summary>
        /// 已选择配料对应价格
        /// </summary>
        [JsonIgnore]
        public decimal CondimentsAmount
        {

            // Same rules as TasteAmount, restricted to entries coded condiments. Zero-price or
            // zero-quantity entries are skipped without being rewritten.
            get
            {
                if (this.ItemData != null && this.ItemData.ParentId > 0)
                {
                    return 0;
                }
                if (this.AttachPropertyItemList == null)
                {
                    return 0;
                }
                decimal m_attachAmout = 0;
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.Quantity == 0 || item.Price == 0)
                        continue;

                    if (item.PropertyCode == "condiments" && this.AttachPositionItemList != null && this.AttachPositionItemList.Any() || item.PropertyCode == "condiments" && this.ItemData?.IsItemPosition == "Y")
                    {
                        int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                        if (this.SaleQuantity == 0)
                        {
                            num = 0;
                        }
                        m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                    }
                    else if (item.PropertyCode == "condiments")
                    {
                        if (!item.IsItemNumEqual)
                        {
                            int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                            m_attachAmout += Math.Abs(item.Price * item.Quantity) * num;
                            continue;
                        }
                        m_attachAmout += (item.Price * item.Quantity) * this.SaleQuantity;
                    }
                }
                return m_attachAmout;
            }
        }

        /// <summary>
        /// 交易数量
        /// </summary>
        public decimal SaleQuantity
        {
            // Returns the stored quantity's magnitude with the ActionType sign, so a stored -2
            // reads as 2 on a sale and as -2 on a return.
            get
            {
                int num = 1;
                // Action types outside the three cases keep the default sign of +1.
                switch (this.ActionType)
                {
                    case SeleItemActionType.SALE:
                        num = 1;
                        break;
                    case SeleItemActionType.RETURN:
                        num = -1;
                        break;
                    case SeleItemActionType.GIFT:
                        num = 1;
                        break;
                }
                // Rounds the stored value to at most four decimals and writes it back, for example
                // 1.23456 becomes 1.2346. ToString and Parse both use the current culture, so the
                // round trip stays consistent.
                m_saleQuantity = decimal.Parse(m_saleQuantity.ToString("0.####"));

                // The sign already stored in the field is dropped by Math.Abs.
                return Math.Abs(m_saleQuantity) * num;
            }
            set
            {
                m_saleQuantity = value;
            }
        }

        /// <summary>
        /// 超卖数量
        /// </summary>
        public bool OverSale
        {
            get
            {
                return m_overSale;
            }
            set
            {
                m_overSale = value;
            }
        }

        /// <summary>
        /// 退货原单销售数量
        /// </summary>
        public decimal ReturnSaleQty
        {
            get
            {
                return m_returnsaleQuantity;
            }
            set
            {
                m_returnsaleQuantity = value;
            }
        }

        /// <summary>
        /// 已退货数量
        /// </summary>
        public decimal ReturnQuantity
        {
            get
            {
                return m_returnQuantity;
            }
            set
            {
                m_returnQuantity = value;
            }
        }

        /// <summary>
        /// 可退货数量
        /// </summary>
        public decimal ReturnAbleQty
        {
            get
            {
                return m_returnAbleQty;
            }
            set
            {
                m_returnAbleQty = value;
            }
        }

        /// <summary>
        /// 享受的折扣
        /// </summary>
        public decimal DiscountRate
        {
            // A stored 0 or 100 is treated as "no explicit rate" and the rate is derived from
            // SalePrice over OriginalPrice. Any other stored value is returned as is.
            get
            {
                if (m_discountRate == 0 || m_discountRate == 100)
                {
                    // A timed (chronography) item priced at 0 keeps a stored 100 instead of
                    // deriving 0.
                    if (this.ChronographyItem != null && this.SalePrice == 0 && m_discountRate != 0)
                        return m_discountRate;
                    // A line with both prices at 0 reports 100, not a division result.
                    if (OriginalPrice == 0 && SalePrice == 0)
                    {
                        return 100;
                    }
                    decimal originalPrice = OriginalPrice;
                    // A zero original price is replaced by 1 to avoid dividing by zero, so a sale
                    // price of 5 on an original of 0 gives 500.
                    if (originalPrice == 0)
                    {
                        originalPrice = 1;
                    }
                    // An original price of 20 and a sale price of 15 give 100 × 15 / 20 = 75. A
                    // sale price of 0 gives 0, even when 100 was stored.
                    decimal discountRate = this.SalePrice == 0 ? 0 : 100 * this.SalePrice / originalPrice;
                    // Only timed items are capped at 100. Other lines can report more than 100
                    // when priced above their original price.
                    if (this.ChronographyItem != null) discountRate = discountRate > 100 ? 100 : discountRate;
                    return discountRate;
                }
                // Rates other than 0 and 100, such as 80, are returned unchanged, whatever the
                // prices are.
                return m_discountRate;
            }
            set { m_discountRate = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// 对应的属性Json
        /// </summary>
        public string AttachPropertyJson
        {
            get; set;
        }

        /// <summary>
        /// 已选择属性
        /// </summary>
        public List<AttachPropertyItemData> AttachPropertyItemList
        {
            // Many getters read this list: spec lookups, price sums, print and display strings,
            // and Equals (order-sensitive). Some of them also rewrite entry quantities while
            // reading.
            get { return m_attachPropertyItemList; }
            set { m_attachPropertyItemList = value; }
        }

        public List<AttachPositionItemData> AttachPositionItemList
        {
            // Null unless set. A non-empty list makes the attachment sums count each entry once
            // per line, and makes AttachItems return "".
            get;
            set;
        }

        /// <summary>
        /// 对应套餐价格参数的父级
        /// </summary>
        [JsonIgnore]
        public SaleItemData Owner
        {
            // Set on child lines only. PrintAttachroperty, AttachItems, AdjustPriceReson and the
            // package pricing getters treat a non-null Owner as "this is a package child".
            get { return m_owner; }
            set { m_owner = value; }
        }

        /// <summary>
        /// 子菜品(套餐细项）
        /// </summary>
        public List<SaleItemData> ChildItems
        {
            get
            {
                // The getter rebuilds the list when it is null, so it never returns null.
                if (m_childItems == null)
                {
                    m_childItems = new List<SaleItemData>();
                }
                return m_childItems;
            }
            set { m_childItems = value; }
        }

        /// <summary>
        /// 是否合拢套餐细项
        /// </summary>
        public bool IsCollapsed
        {
            get { return m_isCollapsed; }
            set { m_isCollapsed = value; }
        }

        /// <summary>
        /// 子项的ItemId
        /// </summary>
        public long ItemDetailId
        {
            get { return m_itemDetailId; }
            set { m_itemDetailId = value; }
        }

        /// <summary>
        /// 子项的加价金额
        /// </summary>
        public decimal PackageAddPrice
        {
            // The extra charge of a package child. It feeds the add-price texts and
            // PackageItemRealAmount.
            get { return m_packageAddPrice; }
            set { m_packageAddPrice = value; }
        }

        /// <summary>
        /// 优惠原因
        /// </summary>
        public DiscountReason DiscountReason
        {
            // Can be changed by reading AdjustPriceReson, which Equals reads indirectly through
            // other getters.
            get { return m_discountReason; }
            set { m_discountReason = value; }
        }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public DiscountType DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        /// <summary>
        /// rowNo暂定销售单的记录号为固定值(因为原来rowno已经改为记录号“自增”，且不可修改)，否则当促销送商品时来不及销售单排序。
        /// </summary>
        public decimal PromotionRewardQuantity
        {
            get { return m_promotionRewardQuantity; }
            set { m_promotionRewardQuantity = value; }
        }

        /// <summary>
        /// 促销主键
        /// </summary>
        public long PromotionID
        {
            get { return m_promotionID; }
            set { m_promotionID = value; }
        }

        /// <summary>
        /// 促销名称
        /// </summary>
        public string PromotionName
        {
            get { return m_promotionName; }
            set { m_promotionName = value; }
        }

        /// <summary>
        /// 促销是否完成上传
        /// </summary>
        public short PromotionIsUpload
        {
            get { return m_promotionIsUpload; }
            set { m_promotionIsUpload = value; }
        }

        /// <summary>
        /// 销售订单中的明细项是否有被打印过账单
        /// </summary>
        public string IsPrintedAccountBill
        {
            get { return m_isPrintedAccountBill; }
            set { m_isPrintedAccountBill = value; }
        }

        /// <summary>
        /// 当前菜品所处的进度
        /// </summary>
        public SaleItemProgressStatus ProgressState
        {
            get
            {
                // The unset value 0 is replaced with WaitPrint and stored on first read.
                if (m_progressState == 0)
                {
                    m_progressState = SaleItemProgressStatus.WaitPrint;
                }
                // A line whose quantity has dropped to 0 after earlier sales (ReturnSaleQty > 0)
                // is reported, and stored, as returned unless it is already return-printed.
                if (SaleQuantity == 0 && ReturnSaleQty > 0)
                {
                    if (m_progressState != SaleItemProgressStatus.ReturnPrinted && m_progressState != SaleItemProgressStatus.Return)
                    {
                        m_progressState = SaleItemProgressStatus.Return;
                    }
                }

                return m_progressState;
            }
            set { m_progressState = value; }
        }

        /// <summary>
        /// 最后进度状态的时间
        /// </summary>
        public string ProgressTime
        {
            get
            {
                // The fallback is computed on each read and never stored, so two reads can differ
                // by the seconds between them.
                if (string.IsNullOrEmpty(m_progressTime))
                {
                    DateTime dt = DateTime.Now;
                    dt = dt.AddYears(-10);
                    // The result is a 24-hour "yyyy-MM-dd HH:mm:ss" string, for example
                    // "2014-03-05 17:20:00" if the clock read that time ten years later.
                    return dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return m_progressTime;
                }
            }
            set { m_progressTime = value; }
        }

        /// <summary>
        /// 称重状态 1 完成称重 2 称重中
        /// </summary>
        public SaleItemWeightStatus WeightState
        {
            get
            {
                // The unset value 0 is replaced with FinishWeight and stored.
                if (m_weightState == 0)
                {
                    m_weightState = SaleItemWeightStatus.FinishWeight;
                }
                return m_weightState;
            }
            set { m_weightState = value; }
        }

        /// <summary>
        /// 天波付款信息
        /// </summary>
        public string TPPaidMeg
        {
            get { return m_TPPaidMeg; }
            set { m_TPPaidMeg = value; }
        }

        public long ServerRowNo
        {
            get { return m_ServerRowNo; }
            set { m_ServerRowNo = value; }
        }

        /// <summary>
        /// 是否允许打折
        /// </summary>
        [JsonIgnore]
        public bool IsAllowDiscount
        {
            // Returns false when the item has CategoryId 0 or its default option sets
            // IsAllowDiscount to "N". It returns true when ItemData is null.
            get
            {
                if (this.ItemData != null)
                {
                    if (this.ItemData.CategoryId == 0)
                    {
                        return false;
                    }
                    if (this.ItemData.DefaultOptionData != null && this.ItemData.DefaultOptionData.IsAllowDiscount == "N")
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        [JsonIgnore]
        public bool IsPromotionReward
        {
            // True for a promotion line priced at 0. Reading SalePrice here may store
            // OriginalPrice into an unset sale price.
            get { return this.DiscountReason == DiscountReason.Promotion && this.SalePrice == 0 && this.DiscountReason != DiscountReason.WctOnlinePrice; }
        }

        [JsonIgnore]
        public object TempTag
        {
            // Not written to JSON, but copied by Clone. Any non-null value must be serializable,
            // or Serialize throws.
            get;
            set;
        }

        /// <summary>
        /// 菜品临时id
        /// </summary>
        public string TempId { get; set; }

        /// <summary>
        /// 商品实际合计
        /// </summary>
        [JsonIgnore]
        public decimal SaleMoney
        {
            get
            {
                // Adds only the taste and condiment sums to the line total. Other attachment codes
                // and child amounts are not included.
                return this.SaleRealAmount + CondimentsAmount + TasteAmount;
            }
        }

        [JsonIgnore]
        public string PrintItemName
        {
            // Builds the printed name in this order: the item name (falling back to ItemData), the
            // first spec name in parentheses, the weight line, then the attachment text.
            get
            {
                string itemName = this.ItemName;
                if (string.IsNullOrEmpty(itemName))
                {
                    if (ItemData != null)
                    {
                        itemName = ItemData.ItemName;
                    }
                }

                // 任意类商品打印菜品规则修改 
                AttachPropertyItemData itemData = AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                // The first spec entry is used whether or not it is checked, for example
                // "Noodles(Large)".
                if (itemData != null && !string.IsNullOrEmpty(itemName))
                {
                    itemName = itemName + "(" + itemData.PropertyItemName + ")";
                }

                string recno = string.Empty;
                if (!string.IsNullOrEmpty(DiscountReasonText))
                {
                    recno = "(" + DiscountReasonText + ")";
                }


                // With a weight of 0.5 and unit "kg", the name gains a new line reading
                // "(kgx0.5)".
                if (WeightCount > 0)
                {
                    itemName += string.Format("\n({0}x{1})", WeightCountUnit?.Trim(), WeightCount);
                }

                // When IsFlavorAdditives is false, the add-price, taste and condiment text is left
                // off the printed name.
                if (IsFlavorAdditives)
                {
                    itemName += PrintAttachroperty;                    
                }
                return itemName;

            }
        }



        /// <summary>
        /// 打印附加属性
        /// </summary>
        [JsonIgnore]
        public string PrintAttachroperty
        {
            // A single space, then the package add-price text, then the taste text and the
            // condiment text.
            get
            {
                string jjStr = "";
                //打印加价
                if (this.Owner != null && this.SalePrice == 0 && this.PackageAddPrice > 0)
                {
                    // Only for a package child priced 0: an add price of 5 on 2 units with
                    // PackageQuantity 1 prints an add price of 10. A PackageQuantity of 0 makes
                    // the decimal division throw DivideByZeroException.
                    jjStr = "(加价:￥" + (this.PackageAddPrice * (this.SaleQuantity / this.ItemData.PackageQuantity)).ToString("0.##") + ")";
                }
                // The leading space is added even when all three parts are empty.
                return " " + jjStr + this.PrintAttachroperty_Taste + this.PrintAttachroperty_Condiments; ;

            }
        }

        /// <summary>
        /// 格式化后的附加属性
        /// </summary>
        [JsonIgnore]
        public string AttachropertyView
        {
            get
            {
                // The same taste and condiment text as PrintAttachroperty, without the leading
                // space and the add-price part.
                return this.PrintAttachroperty_Taste + this.PrintAttachroperty_Condiments; ;
            }
        }


        [JsonIgnore]
        public string PrintAttachroperty_Taste
        {
            // Formats taste entries, and entries whose PropertyItemCode is "position", as
            // parenthesized groups. Priced ones show the currency symbol and price, unpriced ones
            // only the name.
            get
            {
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                    // Tied entries multiply by the line quantity: quantity 1 on a 3-unit sale
                    // shows x3, and on a 3-unit return shows x-3. Untied entries keep their own
                    // quantity.
                    decimal attachQty = item.IsItemNumEqual ? Math.Abs(item.Quantity * SaleQuantity) * num : Math.Abs(item.Quantity) * num;
                    if (item.PropertyCode == "taste" || item.PropertyItemCode == "position")
                    {
                        if (item.Price > 0)
                        {
                            printAttachStr += "(" + item.PropertyItemName + ":" + EasyConfig.EasyGParam.CurrencySymbol + item.Price.ToString();
                            // A multiplier is printed only when the quantity is above 1 or
                            // negative, so exactly 1 or 0 shows no "x".
                            if (attachQty > 1 || attachQty < 0)
                            {
                                printAttachStr += "x" + attachQty.ToString();
                            }
                            printAttachStr += ")";
                        }
                        else
                        {
                            // Unpriced entries flagged IsRelatedKitchen are left out of this text.
                            if (!item.IsRelatedKitchen)
                            {
                                printAttachStr += "(" + item.PropertyItemName;
                                if (attachQty > 1 || attachQty < 0)
                                {
                                    printAttachStr += "x" + attachQty.ToString();
                                }
                                printAttachStr += ")";
                            }
                        }
                    }

                }
                if (!string.IsNullOrEmpty(printAttachStr))
                {
                    // A non-empty result starts on a new line.
                    printAttachStr = "\n" + printAttachStr;
                }
                return printAttachStr;
            }
        }

        [JsonIgnore]
        public string PrintAttachroperty_Condiments
        {
            // Like the taste text, but for condiments only. The multiplier is always printed, and
            // prices use two decimals, for example "(Egg:￥2.00x1)".
            get
            {
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    int num = this.ActionType != SeleItemActionType.RETURN ? 1 : -1;
                    decimal attachQty = item.IsItemNumEqual ? Math.Abs(item.Quantity * SaleQuantity) * num : Math.Abs(item.Quantity) * num;
                    if (item.PropertyCode == "condiments")
                    {
                        if (item.Price > 0)
                        {
                            printAttachStr += "(" + item.PropertyItemName + ":" + EasyConfig.EasyGParam.CurrencySymbol + item.Price.ToString("0.00") + "x" + attachQty.ToString() + ")";
                        }
                        else
                        {
                            printAttachStr += "(" + item.PropertyItemName + ":x" + attachQty.ToString() + ")";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(printAttachStr))
                {
                    printAttachStr = "\n" + printAttachStr;
                }
                return printAttachStr;
            }
        }
        [JsonIgnore]
        public string PrintAttachProperty
        {
            get
            {
                // Joins the two name lists with "、". The separator appears even when one side is
                // empty.
                return $"{PrintAttachProperty_Taste}、{PrintAttachProperty_Condiments}";
            }
        }

        [JsonIgnore]
        public string PrintAttachProperty_Taste
        {
            // Lists the names of taste entries joined by "、", with no prices or quantities.
            get
            {
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.PropertyCode == "taste")
                    {
                        printAttachStr += $"、{item.PropertyItemName}";
                    }
                }
                if (!string.IsNullOrEmpty(printAttachStr))
                {
                    // Drops the single leading separator added before the first name.
                    printAttachStr = printAttachStr.Substring(1);
                }
                return printAttachStr;
            }
        }

        [JsonIgnore]
        public string PrintAttachProperty_Condiments
        {
            // Same as PrintAttachProperty_Taste for condiment entries.
            get
            {
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.PropertyCode == "condiments")
                    {
                        printAttachStr += $"、{item.PropertyItemName}";
                    }
                }
                if (!string.IsNullOrEmpty(printAttachStr))
                {
                    printAttachStr = printAttachStr.Substring(1);
                }
                return printAttachStr;
            }
        }

        /// <summary>
        /// 打印附加优惠格式
        /// </summary>
        [JsonIgnore]
        public string PrintAttachroperty_Discount
        {
            // Builds the discount text from the original and sale totals. It returns "" for return
            // prints, for undiscounted lines and for differences below one cent.
            get
            {
                if (this.IsReturnPrint)
                {
                    // 退货不显示格式化优惠原因
                    return "";
                }
                string disctxt = "";

                string cs = "\n";

                // Both totals add the spec amounts to the price-times-quantity figures.
                decimal saleRealAmount = this.SaleRealAmount + this.SpecAmount;
                decimal originalRealAmount = this.OriginalRealAmount + this.OriginalSpecAmount;

                // A non-None DiscountType is required as well, so a price cut with no discount
                // type prints nothing.
                if ((originalRealAmount - saleRealAmount) >= 0.01M && this.DiscountType != DiscountType.None)
                {
                    // 优惠金额
                    disctxt += "(优惠:" + (originalRealAmount - saleRealAmount).ToString("0.##") + ")";
                    // 优享折扣
                    decimal discontRate = 0;
                    if (originalRealAmount != 0)
                    {
                        // An original total of 50 and a sale total of 40 print a discount of 10
                        // and a rate of 80%.
                        discontRate = (saleRealAmount * 100 / originalRealAmount);
                    }
                    disctxt += "(折扣:" + discontRate.ToString("0.##") + "%)";

                }

                if (disctxt.Length == 16)
                {
                    disctxt = " " + disctxt;
                    return cs + disctxt;
                }

                return disctxt;
            }
        }

        /// <summary>
        /// 格式化厨打口味
        /// </summary>
        [JsonIgnore]
        public string PrintKitAttachroperty_Taste
        {
            // Lists kitchen taste names separated by ";" inside 【】. A quantity is shown only above
            // 1, for example 【Less salt;Spicyx2】.
            get
            {
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.PropertyCode == "taste")
                    {
                        if (item.Quantity > 1)
                        {
                            printAttachStr += item.PropertyItemName + "x" + item.Quantity.ToString() + ";";
                        }
                        else
                        {
                            printAttachStr += item.PropertyItemName + ";";
                        }
                    }
                }
                if (printAttachStr.Length > 0)
                {
                    // Removes the trailing ";" before wrapping.
                    printAttachStr = printAttachStr.Substring(0, printAttachStr.Length - 1);
                    printAttachStr = "【" + printAttachStr + "】";
                }
                return printAttachStr;
            }
        }

        [JsonIgnore]
        public string PrintKitAttachroperty_Condiments
        {
            get
            {
                // Like the kitchen taste text, but the quantity is always printed, for example
                // 【Eggx1】.
                string printAttachStr = "";
                foreach (AttachPropertyItemData item in this.AttachPropertyItemList)
                {
                    if (item.PropertyCode == "condiments")
                    {
                        printAttachStr += item.PropertyItemName + "x" + item.Quantity.ToString() + ";";
                    }
                }
                if (printAttachStr.Length > 0)
                {
                    printAttachStr = printAttachStr.Substring(0, printAttachStr.Length - 1);
                    printAttachStr = "【" + printAttachStr + "】";
                }
                return printAttachStr;
            }
        }

        public bool IsReturnPrint
        {
            get
            {
                return m_IsReturnPrint;
            }
            set
            {
                m_IsReturnPrint = value;
            }
        }

        public decimal BoxPrice
        {
            get
            {
                return m_boxPrice;
            }
            set
            {
                m_boxPrice = value;
            }
        }

        public decimal BoxNum
        {
            get
            {
                return m_boxNum;
            }
            set
            {
                m_boxNum = value;
            }
        }

        [JsonIgnore]
        public string DiscountReasonText
        {
            // Computed by SaleOrderTool on every read and not stored. Equals compares it, so its
            // result feeds into line equality.
            get
            {
                return SaleOrderTool.GetDisocuntText(this);
            }
        }





        /// <summary>
        /// 附加费
        /// </summary>
        [JsonIgnore]
        public PremiumData PremiumData
        {
            get
            {
                return m_premiumData;
            }

            set
            {
                m_premiumData = value;
            }
        }


        /// <summary>
        /// VIP价格
        /// </summary>
        public decimal VipPrice
        {
            // Each read overwrites the stored VIP price with the VipPrice times Quantity of every
            // spec entry, checked or not, so the last spec entry wins. It also rewrites zero
            // quantities to 1.
            get
            {
                if (this.AttachPropertyItemList != null)
                {
                    foreach (var attach in this.AttachPropertyItemList)
                    {
                        if (attach.Quantity == 0)
                        {
                            attach.Quantity = 1;
                        }
                        if (attach.PropertyCode == "spec")
                        {
                            this.m_vipPrice = attach.VipPrice * attach.Quantity;
                        }
                    }
                }
                return m_vipPrice;
            }

            set
            {
                m_vipPrice = value;
            }
        }

        public string IsCurrentPrice
        {
            get
            {
                return m_isCurrentPrice;
            }

            set
            {
                m_isCurrentPrice = value;
            }
        }

        public string IsDiscount
        {
            get
            {
                return m_isdiscount;
            }

            set
            {
                m_isdiscount = value;
            }
        }

        public string IsWeight
        {
            get
            {
                return m_isweight;
            }

            set
            {
                m_isweight = value;
            }
        }

        public string IsAllowCouponPay
        {
            get
            {
                return m_isAllowCouponPay;
            }

            set
            {
                m_isAllowCouponPay = value;
            }
        }

        public string IsAllowMemberPay
        {
            get
            {
                return m_isAllowMemberPay;
            }

            set
            {
                m_isAllowMemberPay = value;
            }
        }

        /// <summary>
        /// 称重确认标识
        /// </summary>
        public bool IsWeightConfrim
        {
            get
            {
                return m_weightConfrim;
            }

            set
            {
                m_weightConfrim = value;
            }
        }

        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal ItemVipPrice
        {
            get
            {
                return m_ItemvipPrice;
            }

            set
            {
                m_ItemvipPrice = value;
            }
        }

        /// <summary>
        /// 0005183:商品类别,细分
        /// </summary>
        public long ItemNewCategoryId
        {
            get
            {
                return m_ItemNewCategoryId;
            }

            set
            {
                m_ItemNewCategoryId = value;
            }
        }

        public string ItemNewCategoryName
        {
            get
            {
                return this.m_ItemNewCategoryName;
            }
            set
            {
                this.m_ItemNewCategoryName = value;
            }
        }


        public long ItemNewSubdId
        {
            get
            {
                return m_ItemNewSubdId;
            }

            set
            {
                m_ItemNewSubdId = value;
            }
        }

        public string ItemNewSubName
        {
            get
            {
                return this.m_ItemNewSubName;
            }
            set
            {
                this.m_ItemNewSubName = value;
            }
        }

        /// <summary>
        /// APPpos图片的名字
        /// </summary>
        public string PictureData_FileName
        {
            get
            {
                return this.m_PictureData_FileName;
            }
            set
            {
                this.m_PictureData_FileName = value;
            }

        }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int CustNum
        {
            get
            {
                return m_custNum;
            }

            set
            {
                m_custNum = value;
            }
        }



        /// <summary>
        /// 所属POS事项编号
        /// </summary>
        public string sxid
        {
            get
            {
                return m_sxid;
            }
            set
            {
                m_sxid = value;
            }
        }

        /// <summary>
        /// 来源类型
        /// </summary>
        public OrderFromType FromType
        {
            get
            {
                return m_fromType;
            }

            set
            {
                m_fromType = value;
            }
        }

        /// <summary>
        /// 传给会员接口的值(操作员Code)
        /// </summary>
        public string OperCode
        {
            get
            {
                return m_operCode;
            }

            set
            {
                m_operCode = value;
            }
        }

        /// <summary>
        /// 是否使用了卡券
        /// </summary>
        public int IsUseCoupon
        {
            get
            {
                return m_isUseCoupon;
            }

            set
            {
                m_isUseCoupon = value;
            }
        }

        /// <summary>
        /// 优惠券券码
        /// </summary>
        public string CouponNo
        {
            get
            {
                return m_CouponNo;
            }

            set
            {
                m_CouponNo = value;
            }
        }

        /// <summary>
        /// 异常会员卡标识
        /// </summary>
        public string ischeck
        {
            get
            {
                return m_ischeck;
            }

            set
            {
                m_ischeck = value;
            }
        }


        /// <summary>
        /// 调价原因
        /// </summary>
        [JsonIgnore]
        public string AdjustPriceReson
        {
            // Returns a one-character reason tag. When DiscountReason is not one of the four
            // explicit values, it derives the tag from DiscountType and prices and writes the
            // matching DiscountReason back, so this getter changes state.
            get
            {
                string discText = "";

                // An ItemId -1 line with type FullCapacity or FullReductionGift gets no tag.
                if (DiscountType == DiscountType.FullCapacity && ItemId == -1 || DiscountType == DiscountType.FullReductionGift && ItemId == -1)
                {
                    discText = "";
                    return discText;
                }
                // A record number containing "-" gets no tag, before any reason is examined.
                if (this.RecNo != null && this.RecNo.Contains("-"))
                {
                    discText = "";
                    return discText;
                }
                // An explicit Member, Promotion, Manual or Reward reason maps straight to its tag
                // without changing anything.
                switch (this.DiscountReason)
                {
                    case DiscountReason.Member:
                        discText = "会";
                        break;
                    case DiscountReason.Promotion:
                        discText = "促";
                        break;
                    case DiscountReason.Manual:
                        discText = "折";
                        break;
                    case DiscountReason.Reward:
                        discText = "赠";
                        break;
                    default:
                        // From here on, a DiscountType match both picks the tag and stores the
                        // matching reason. For example MemberPrice with reason None returns "会"
                        // and leaves DiscountReason as Member.
                        switch (this.DiscountType)
                        {

                            case DiscountType.ChangePriceOne:
                            case DiscountType.DiscountOne:
                            case DiscountType.DiscountBill:
                                discText = "折";
                                this.DiscountReason = DiscountReason.Manual;
                                break;
                            case DiscountType.PosPresent:
                                discText = "赠";
                                this.DiscountReason = DiscountReason.Reward;
                                break;

                            case DiscountType.MemberPrice:
                            case DiscountType.OffMemberPrice:
                                discText = "会";
                                this.DiscountReason = DiscountReason.Member;
                                break;
                            case DiscountType.PromotionsSpecPrice:
                            case DiscountType.PromotionsSpecDiscount:
                            case DiscountType.PromotionsQntySpecPrice:
                            case DiscountType.PromotionsQntySpecDiscount:
                            case DiscountType.PromotionsEvenPrice:
                            case DiscountType.PromotionsAutoPresent:
                            case DiscountType.PromotionsToofer:
                            case DiscountType.PromotionsEvenHalfPrice:
                            case DiscountType.FullReduction:
                                discText = "促";
                                this.DiscountReason = DiscountReason.Promotion;
                                break;
                            // FullCapacity and FullReductionGift get the promotion tag but leave
                            // DiscountReason unchanged.
                            case DiscountType.FullCapacity:
                                discText = "促";
                                break;
                            case DiscountType.FullReductionGift:
                                discText = "促";
                                break;

                            default:
                                //这个只是用来修复一个bug，出现了： 销售价为0 折扣为0 优惠原因为None的情况，常见于两个赠菜一起送
                                if (this.SalePrice < 0)
                                {
                                    discText = "退";
                                }
                                else if (this.SalePrice == 0 && this.DiscountRate == 0)
                                {
                                    if (this.Owner == null && this.Memo != "Premium" && this.DiscountType != DiscountType.None)
                                    {
                                        discText = "赠";
                                        this.DiscountReason = DiscountReason.Reward;
                                    }
                                }
                                else if (this.SalePrice < this.OriginalPrice)
                                {
                                    discText = "折";
                                    this.DiscountReason = DiscountReason.Manual;
                                }
                                else if (this.SalePrice == this.OriginalPrice && this.DiscountRate == 100)
                                {
                                    discText = "";
                                    this.DiscountReason = DiscountReason.None;
                                }
                                break;
                        }

                        break;
                }


                return discText;

            }
        }








        /// <summary>
        /// 格式化属性对应加价
        /// </summary>
        [JsonIgnore]
        public string AttachItems
        {
            // Builds the comma-separated display text in this order: package add price, each
            // attachment, then the memo. It returns "" whenever a non-empty position list exists.
            get
            {
                string AttachItems = "";

                if (this.AttachPositionItemList != null && this.AttachPositionItemList.Any())
                {
                    return "";
                }

                //显示加价
                if (this.Owner != null && this.SalePrice == 0 && this.PackageAddPrice > 0)
                {
                    // Uses the same formula as PrintAttachroperty: add price × SaleQuantity /
                    // PackageQuantity, with two optional decimals.
                    AttachItems += ",(加价:￥" + (this.PackageAddPrice * (this.SaleQuantity / this.ItemData.PackageQuantity)).ToString("0.##") + ")";
                }


                if (this.AttachPropertyItemList == null && string.IsNullOrEmpty((AttachItems)))
                {
                    return "";
                }
                foreach (AttachPropertyItemData attachPropertyItem in this.AttachPropertyItemList)
                {
                    // For a position item every attachment is skipped. ItemData must be non-null
                    // here.
                    if (this.ItemData.IsItemPosition == "Y")
                    {
                        continue;
                    }

                    string tempItemStr = "";
                    if (attachPropertyItem.Price > 0)
                    {
                        // Quantities below 1 are rewritten to 1 in the shared entry before they
                        // are formatted.
                        if (attachPropertyItem.Quantity < 1)
                            attachPropertyItem.Quantity = 1;
                        // Placeholders run name, currency symbol, price, quantity, so a price of 2
                        // with quantity 1 renders as "(Egg￥2x1) " with a trailing space.
                        tempItemStr = string.Format("({0}{3}{1}x{2}) ", attachPropertyItem.PropertyItemName,
                            attachPropertyItem.Price, attachPropertyItem.Quantity, EasyConfig.EasyGParam.CurrencySymbol);
                    }
                    else
                    {
                        tempItemStr = string.Format("({0}) ", attachPropertyItem.PropertyItemName);
                    }

                    AttachItems += "," + tempItemStr;
                }
                if (AttachItems != "")
                {
                    // Removes the comma in front of the first part, so ",(A) ,(B) " becomes "(A)
                    // ,(B) ".
                    AttachItems = AttachItems.Substring(1);
                }

                //加入备注
                if (!string.IsNullOrEmpty(this.Memo) && this.Memo != "Premium" && this.Memo != "PremiumItem")
                {
                    // Memos of "Premium" and "PremiumItem" are left out, and any other memo is
                    // appended in parentheses.
                    if (string.IsNullOrEmpty(AttachItems))
                    {
                        AttachItems = "(" + this.Memo + ")";
                    }
                    else
                    {
                        AttachItems += ",(" + this.Memo + ")";
                    }
                }

                return AttachItems;
            }
        }


        public int MyProperty
        {
            get;
            set;
        }


        /// <summary>
        /// 格式化属性对应加价(APP点菜专用，不含规格信息)
        /// </summary>
        [JsonIgnore]
        public string AttachTastConItems
        {
            // The ordering-screen variant of AttachItems. It never returns early for position
            // lists, leaves out spec entries and entries flagged IsRelatedKitchen, and excludes
            // only the "Premium" memo.
            get
            {
                string AttachItems = "";

                //打印加价
                if (this.Owner != null && this.SalePrice == 0 && this.PackageAddPrice > 0)
                {
                    AttachItems += ",(加价:￥" + (this.PackageAddPrice * (this.SaleQuantity / this.ItemData.PackageQuantity)).ToString("0.##") + ")";
                }

                if (this.AttachPropertyItemList == null && string.IsNullOrEmpty((AttachItems)))
                {
                    return "";
                }
                // The filtered entries are copied to a list first. Quantity rewrites inside the
                // loop still reach the shared entries.
                foreach (AttachPropertyItemData attachPropertyItem in this.AttachPropertyItemList.Where<AttachPropertyItemData>(x => x.PropertyCode != "spec")
                    .ToList())
                {
                    if (attachPropertyItem.IsRelatedKitchen)
                        continue;
                    string tempItemStr = "";
                    if (attachPropertyItem.Price > 0)
                    {
                        if (attachPropertyItem.Quantity < 1)
                            attachPropertyItem.Quantity = 1;
                        tempItemStr = string.Format("({0}{3}{1}x{2}) ", attachPropertyItem.PropertyItemName,
                            attachPropertyItem.Price, attachPropertyItem.Quantity, EasyConfig.EasyGParam.CurrencySymbol);
                    }
                    else
                    {
                        tempItemStr = string.Format("({0}) ", attachPropertyItem.PropertyItemName);
                    }

                    AttachItems += "," + tempItemStr;


                }
                if (AttachItems != "")
                {
                    AttachItems = AttachItems.Substring(1);
                }

                //加入备注
                if (!string.IsNullOrEmpty(this.Memo) && this.Memo != "Premium")
                {
                    // A "PremiumItem" memo is shown here, unlike in AttachItems.
                    if (string.IsNullOrEmpty(AttachItems))
                    {
                        AttachItems = "(" + this.Memo + ")";
                    }
                    else
                    {
                        AttachItems += ",(" + this.Memo + ")";
                    }
                }

                return AttachItems;
            }
        }




        /// <summary>
        /// 优惠金额
        /// </summary>
        [JsonIgnore]
        public decimal FavAmount
        {
            get
            {
                return m_favamount;
            }
            set
            {
                m_favamount = value;
            }
        }


        /// <summary>
        /// 格式化商品合计
        /// </summary>
        [JsonIgnore]
        public string SaleAmountView
        {
            // Shows the line total: SaleRealAmount plus AttachAmount, ChildAttachAmount and
            // ChildddPriceAmount, with up to two decimals. An ItemId -1 line of type
            // FullReductionGift or FullCapacity instead shows minus the currency symbol and
            // FavAmount.
            get
            {
                string strResult = "";
                if (this.DiscountType == DiscountType.FullReductionGift || this.DiscountType == DiscountType.FullCapacity)
                {
                    if (this.ItemId == -1)
                    {
                        strResult = "-" + EasyConfig.EasyGParam.CurrencySymbol + this.FavAmount.ToString("0.##");
                    }
                    else
                    {
                        strResult = (this.SaleRealAmount + this.AttachAmount + this.ChildAttachAmount + this.ChildddPriceAmount).ToString("0.##");
                    }
                }
                else
                {
                    strResult = (this.SaleRealAmount + this.AttachAmount + this.ChildAttachAmount + this.ChildddPriceAmount).ToString("0.##");
                }
                return strResult;
            }
        }

        /// <summary>
        /// 格式化记录号
        /// </summary>
        [JsonIgnore]
        public string RecNoView
        {
            // Shows the record number, except on an ItemId -1 line of type FullCapacity or
            // FullReductionGift, which shows two spaces.
            get
            {
                string strResult = "";
                if (this.DiscountType == DiscountType.FullCapacity || this.DiscountType == DiscountType.FullReductionGift)
                {
                    if (this.ItemId == -1)
                    {
                        strResult = "  ";
                    }
                    else
                    {
                        strResult = this.RecNo;
                    }
                }
                else
                {
                    strResult = this.RecNo;
                }
                return strResult;
            }
        }

        /// <summary>
        /// 格式化原价金额
        /// </summary>
        [JsonIgnore]
        public string OriginalAmountView
        {
            // Returns "" when the original and sale totals are equal. Otherwise it returns the
            // original total with attachment amounts, up to two decimals.
            get
            {
                if (this.ChildItems != null)
                {
                    // When a position child exists, only this line's own attachments are added and
                    // the child attachment amounts are left out.
                    if (this.ChildItems.Any(c => c.ItemCode == "position"))
                    {
                        if (this.OriginalRealAmount != this.SaleRealAmount)
                        {
                            return (this.OriginalRealAmount + this.OriginalAttcahAmount).ToString("0.##");
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
                // Without position children, the child attachment and child add-price totals are
                // added as well. For example 60 + 4 + 2 prints "66".
                if (this.OriginalRealAmount != this.SaleRealAmount)
                {
                    return (this.OriginalRealAmount + this.OriginalAttcahAmount + this.OriginalChildAttcahAmount + this.OriginalChildddPriceAmount).ToString("0.##");
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 格式化销售数量
        /// </summary>
        [JsonIgnore]
        public string SaleQuantityView
        {
            // Shows the signed quantity with up to three decimals, for example -2.5 for a return.
            // An ItemId -1 line of type FullReductionGift or FullCapacity shows minus the currency
            // symbol and FavAmount instead.
            get
            {
                string strResult = "";
                if (this.DiscountType == DiscountType.FullReductionGift || this.DiscountType == DiscountType.FullCapacity)
                {
                    if (this.ItemId == -1)
                    {
                        strResult = "-" + EasyConfig.EasyGParam.CurrencySymbol + this.FavAmount.ToString("0.##");
                    }
                    else
                    {
                        strResult = this.SaleQuantity.ToString("0.###");
                    }
                }
                else
                {
                    strResult = this.SaleQuantity.ToString("0.###");
                }
                return strResult;
            }
        }



        /// <summary>
        /// 服赠标识(Y：已服赠，N：未服赠)
        /// </summary>
        public string IsPresented { get; set; }


        /// <summary>
        /// 估清报警剩余值1
        /// </summary>
        public double WarnOne { get; set; }


        /// <summary>
        /// 估清报警剩余值2
        /// </summary>
        public double WarnTwo { get; set; }


        /// <summary>
        /// 菜品订阅信息
        /// </summary>
        public SubscribleItemStatus SubStatus { get; set; }


        /// <summary>
        /// 服务员ID
        /// </summary> 
        public long WaiterId
        {
            get
            {
                return m_waiterid;
            }
            set
            {
                m_waiterid = value;
            }
        }

        /// <summary>
        /// 销售员
        /// </summary>
        public long SaleterId
        {
            get
            {
                return m_saleterId;
            }
            set
            {
                m_saleterId = value;
            }
        }

        /// <summary>
        ///  出品打折员
        /// </summary>
        public long ItemOperId
        {
            get
            {
                return m_itemOperId;
            }

            set
            {
                m_itemOperId = value;
            }

        }


        /// <summary>
        /// 服务员出服务提成
        /// </summary>
        public decimal WaiterDeductAmt
        {

            // The waiter's service commission, computed from ItemData.ServiceDeduct and
            // ServiceAmt. It is 0 without ItemData, without a waiter id, or when the line is in
            // Return progress.
            get
            {
                ItemData item = this.ItemData;
                // Reading ProgressState here can store WaitPrint or Return as a side effect.
                if (item != null && this.WaiterId != 0 && ProgressState != SaleItemProgressStatus.Return)
                {
                    decimal comAmt = 0;
                    decimal saleAmt = 0;
                    // A returned package parent uses original price times quantity, ignoring any
                    // stored OriginalAmount, and a sale base without child attachments.
                    if (ActionType == SeleItemActionType.RETURN && ChildItems != null && ChildItems.Count > 0)
                    {
                        comAmt = OriginalPrice * SaleQuantity + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney;
                    }
                    else
                    {
                        // Other lines add all original attachment and child totals to the base,
                        // and child attachment amounts to the sale base.
                        comAmt = OriginalRealAmount + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney + ChildAttachAmount;
                    }

                    // A package child replaces both bases with its allocated share of the parent,
                    // from PackageItemOrginalAmount and PackageItemDiscountAmount.
                    if (this.Owner != null)
                    {
                        comAmt = this.PackageItemOrginalAmount;
                        saleAmt = this.PackageItemDiscountAmount;
                    }
                    // Amt pays ServiceAmt per unit (5 × 2 units = 10). AfterDisCount and
                    // BeforeDisCount treat ServiceAmt as a percentage, so 5 on a sale base of 80
                    // gives 4.00. Other enum values return 0.
                    switch (item.ServiceDeduct)
                    {
                        case CommissionWay.None:
                            return 0;
                        case CommissionWay.Amt:
                            return item.ServiceAmt * this.SaleQuantity;
                        case CommissionWay.AfterDisCount:
                            return Math.Round(saleAmt * (item.ServiceAmt / 100), 2);
                        case CommissionWay.BeforeDisCount:
                            return Math.Round(comAmt * (item.ServiceAmt / 100), 2);
                    }
                }

                return 0;
            }

        }

        /// <summary>
        /// 服务员销售员提成
        /// </summary>
        public decimal SalterDeductAmt
        {
            // The same calculation as WaiterDeductAmt, keyed on SaleterId and using the item's
            // SaleDeduct mode and SaleAmt rate.
            get
            {
                ItemData item = this.ItemData;
                if (item != null && this.SaleterId != 0 && ProgressState != SaleItemProgressStatus.Return)
                {
                    decimal comAmt = 0;
                    decimal saleAmt = 0;
                    if (ActionType == SeleItemActionType.RETURN && ChildItems != null && ChildItems.Count > 0)
                    {
                        comAmt = OriginalPrice * SaleQuantity + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney;
                    }
                    else
                    {
                        comAmt = OriginalRealAmount + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney + ChildAttachAmount;
                    }

                    if (this.Owner != null)
                    {
                        comAmt = this.PackageItemOrginalAmount;
                        saleAmt = this.PackageItemDiscountAmount;
                    }
                    // SaleAmt here is the item's commission rate or per-unit amount, not a line
                    // total. It scales the same way as ServiceAmt.
                    switch (item.SaleDeduct)
                    {
                        case CommissionWay.None:
                            return 0;
                        case CommissionWay.Amt:
                            return item.SaleAmt * this.SaleQuantity;
                        case CommissionWay.AfterDisCount:
                            return Math.Round(saleAmt * (item.SaleAmt / 100), 2);
                        case CommissionWay.BeforeDisCount:
                            return Math.Round(comAmt * (item.SaleAmt / 100), 2);
                    }
                }

                return 0;
            }

        }

        /// <summary>
        /// 服务员菜品出服务提成
        /// </summary>
        public decimal DishDeductAmt
        {
            // The same calculation as WaiterDeductAmt, keyed on ItemOperId and using the item's
            // dishDeduct mode and dishAmt rate.
            get
            {
                ItemData item = this.ItemData;
                if (item != null && this.ItemOperId != 0 && ProgressState != SaleItemProgressStatus.Return)
                {
                    decimal comAmt = 0;
                    decimal saleAmt = 0;
                    if (ActionType == SeleItemActionType.RETURN && ChildItems != null && ChildItems.Count > 0)
                    {
                        comAmt = OriginalPrice * SaleQuantity + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney;
                    }
                    else
                    {
                        comAmt = OriginalRealAmount + OriginalAttcahAmount + OriginalChildAttcahAmount + OriginalChildddPriceAmount;
                        saleAmt = SaleMoney + ChildAttachAmount;

                    }

                    if (this.Owner != null)
                    {
                        comAmt = this.PackageItemOrginalAmount;
                        saleAmt = this.PackageItemDiscountAmount;
                    }
                    switch (item.dishDeduct)
                    {
                        case CommissionWay.None:
                            return 0;
                        case CommissionWay.Amt:
                            return item.dishAmt * this.SaleQuantity;
                        case CommissionWay.AfterDisCount:
                            return Math.Round(saleAmt * (item.dishAmt / 100), 2);
                        case CommissionWay.BeforeDisCount:
                            return Math.Round(comAmt * (item.dishAmt / 100), 2);
                    }
                }

                return 0;

            }

        }

        /// <summary>
        /// 子菜品原价
        /// </summary>
        public decimal PackageItemOrginalAmount
        {
            // Splits the parent's original total across its children in proportion to each child's
            // PackageItemRealAmount. It returns 0 unless both ItemData and Owner are set.
            get
            {
                if (this.ItemData != null && this.Owner != null)
                {
                    decimal owenrAmount = 0;
                    // A returned parent contributes only its price-times-quantity original,
                    // without attachment or child totals.
                    if (ActionType == SeleItemActionType.RETURN)
                    {
                        owenrAmount = this.Owner.OriginalRealAmount;
                    }
                    else
                    {
                        owenrAmount = Owner.OriginalRealAmount + Owner.OriginalAttcahAmount + Owner.OriginalChildAttcahAmount + Owner.OriginalChildddPriceAmount;
                    }

                    // Sums the weights of all children of the parent, including this one.
                    decimal owerChildAmount = this.Owner.ChildItems.Sum(f => f.PackageItemRealAmount);
                    // When every child weighs 0, the parent total is used as the divisor, making
                    // the ratio 1.
                    if (owerChildAmount == 0)
                    {
                        owerChildAmount = owenrAmount;
                    }

                    if (owerChildAmount != 0)
                    {
                        // A parent original of 100 and child weights of 30 and 20 give the first
                        // child 100 / 50 × 30 = 60. Math.Round uses banker's rounding to two
                        // decimals.
                        return Math.Round((owenrAmount / owerChildAmount) * PackageItemRealAmount, 2);
                    }

                }

                return 0;
            }
        }

        /// <summary>
        /// 子菜品金额
        /// </summary>
        public decimal PackageItemRealAmount
        {
            // The weight of a package child: its package price plus add price, times the package
            // quantity, plus its attachments times the package quantity. It is 0 unless both
            // ItemData and Owner are set.
            get
            {
                if (this.ItemData != null && this.Owner != null)
                {
                    // A null attachment list makes Sum throw ArgumentNullException.
                    decimal childAttachPrice = this.AttachPropertyItemList
                                        .Sum(f => f.Price * f.Quantity * ItemData.PackageQuantity);


                    // A price of 10 with add price 2 and package quantity 2, plus one attachment
                    // priced 1, gives (10 + 2) × 2 + 1 × 1 × 2 = 26.
                    return (this.ItemData.PackageItemPrice + this.PackageAddPrice) * this.ItemData.PackageQuantity + childAttachPrice;
                }

                return 0;
            }
        }

        /// <summary>
        /// 子菜品优惠金额  （原金额-实收金额）
        /// </summary>
        public decimal PackageItemDiscountAmount
        {
            // Returns the child's allocated original after applying the parent's sale-to-original
            // ratio, not a difference. It is 0 when the parent's original total is 0.
            get
            {
                if (this.ItemData != null && this.Owner != null)
                {
                    if (Owner.OriginalRealAmount == 0)
                    {
                        return 0;
                    }
                    // A parent sale of 80 over an original of 100 and an allocated child original
                    // of 60 give 0.8 × 60 = 48.
                    return Math.Round(Owner.SaleRealAmount / Owner.OriginalRealAmount * PackageItemOrginalAmount, 2);
                }
                return 0;
            }
        }


        public long SpellItemId
        {
            get
            {
                return m_spellItemId;
            }

            set
            {
                m_spellItemId = value;
            }
        }



        /// <summary>
        /// 深复制对象
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The StreamingContext marks the pass as a clone for any serialization callbacks.
            // Every reachable object, including the Owner parent and through it the whole package,
            // is duplicated, and any non-serializable field value makes Serialize throw.
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this);
            stream.Position = 0;
            // The stream is rewound first so that Deserialize reads the bytes just written.
            object clone = formatter.Deserialize(stream);
            stream.Close();
            return clone;
        }

        /// <summary>
        /// 判断是否相同,方法会递归
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="isEqualOrder">判断是否相等需要包括订单号</param>
        /// <returns></returns>
        public bool Equals(SaleItemData saleItemData, bool isEqualOrder = true)
        {
            // An overload, not an override of object.Equals. It returns false for a null argument,
            // and reading the compared properties can trigger their write-back side effects.
            if (saleItemData == null)
            {
                return false;
            }

            /**
                情况1：    原本ItemData就是null 在这种情况下，ItemData相等
                情况2：    原本ItemData不为Null  在这种情况下，saleItemData不能为null     如果不施null  在debug模式下 程序会崩溃


             */
            if ((saleItemData.ItemData == null && this.ItemData != null) || (saleItemData.ItemData != null && !saleItemData.ItemData.Equals(this.ItemData)))
            {
                return false;
            }

            // The two branches compare the same fields, except that OrderNo is compared only when
            // isEqualOrder is true.
            if (isEqualOrder)
            {
                // Prices and rates are compared through their getters, so derived values are
                // compared. An unset SalePrice, for example, compares as its OriginalPrice.
                if (saleItemData.Memo != this.Memo || saleItemData.DiscountRate != this.DiscountRate
                || saleItemData.DiscountType != this.DiscountType || saleItemData.DiscountReason != this.DiscountReason
                || saleItemData.DiscountReasonText != this.DiscountReasonText || saleItemData.ActionType != this.ActionType || saleItemData.ItemName != this.ItemName
                || saleItemData.ItemId != this.ItemId || saleItemData.OrderNo != this.OrderNo || saleItemData.ReturnQuantity != this.ReturnQuantity || saleItemData.SalePrice != this.SalePrice || saleItemData.VipPrice != this.VipPrice)
                {
                    return false;
                }
            }
            else
            {
                if (saleItemData.Memo != this.Memo || saleItemData.DiscountRate != this.DiscountRate
                    || saleItemData.DiscountType != this.DiscountType || saleItemData.DiscountReason != this.DiscountReason
                    || saleItemData.DiscountReasonText != this.DiscountReasonText || saleItemData.ActionType != this.ActionType || saleItemData.ItemName != this.ItemName
                    || saleItemData.ItemId != this.ItemId || saleItemData.ReturnQuantity != this.ReturnQuantity || saleItemData.SalePrice != this.SalePrice || saleItemData.VipPrice != this.VipPrice)
                {
                    return false;
                }
            }

            // A null list on exactly one side counts as different.
            if ((saleItemData.AttachPropertyItemList == null && this.AttachPropertyItemList != null) || (saleItemData.AttachPropertyItemList != null && this.AttachPropertyItemList == null))
            {
                return false;
            }

            if (saleItemData.AttachPropertyItemList != null && this.AttachPropertyItemList != null)
            {
                // Attachments are compared position by position, so the same entries in another
                // order count as different.
                if (saleItemData.AttachPropertyItemList.Count != this.AttachPropertyItemList.Count)
                {
                    return false;
                }
                for (int i = 0; i < saleItemData.AttachPropertyItemList.Count; i++)
                {
                    if (!saleItemData.AttachPropertyItemList[i].Equals(this.AttachPropertyItemList[i]))
                    {
                        return false;
                    }
                }
            }

            if ((saleItemData.ChildItems == null && this.ChildItems != null) || (saleItemData.ChildItems != null && this.ChildItems == null))
            {
                return false;
            }
            if (saleItemData.ChildItems != null && this.ChildItems != null)
            {
                if (saleItemData.ChildItems.Count != this.ChildItems.Count)
                {
                    return false;
                }
                for (int j = 0; j < saleItemData.ChildItems.Count; j++)
                {
                    // This call binds to the SaleItemData overload with its default true, so
                    // children are compared including OrderNo, whatever flag the outer call used.
                    if (!saleItemData.ChildItems[j].Equals(this.ChildItems[j]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 对应计时菜
        /// </summary>
        public ChronographyItemData ChronographyItem { get; set; }

        public int IsFullAuto
        {
            get; set;
        }

        /// <summary>
        /// 称重重量
        /// </summary>
        public decimal WeightCount { get; set; }

        /// <summary>
        /// 称重单位
        /// </summary>
        public string WeightCountUnit { get; set; }


        /// <summary>
        /// 营销员
        /// </summary> 
        public long MarketerId
        {
            get
            {
                return m_marketerid;
            }
            set
            {
                m_marketerid = value;
            }
        }

        /// <summary>
        /// 卡号
        /// </summary> 
        public string CardNo { get; set; }

        public List<long> RefundNoteIds
        {
            get
            {
                return m_refundNoteIds;
            }
            set
            {
                m_refundNoteIds = value;
            }
        }

        public long FlowId { get; set; }

        public int PackNum
        {
            get
            {
                // Reads ItemData without a null check, so a line without ItemData throws
                // NullReferenceException. PackPrice and PackParentItemID below do the same.
                return this.ItemData.PackNum;
            }
        }

        public decimal PackPrice
        {
            get
            {
                return this.ItemData.PackPrice;
            }
        }

        public long PackParentItemID
        {
            get
            {
                return this.ItemData.PackParentItemID;
            }
        }


        public bool IsFlavorAdditives
        {
            get
            {
                // Defaults to true. It controls only whether PrintItemName appends
                // PrintAttachroperty.
                return this.m_IsFlavorAdditives;
            }

            set
            {
                this.m_IsFlavorAdditives = value;
            }
        }


        public string TimeStampId { get; set; }

        public string guid { get; set; }

        public string TooferChoiceNo { get; set; }

        public int SelectedQuantity { get; set; }

        public bool IsRegularTempData { get; set; }

        public bool IsCommentPackage
        {
            get; set;
        }

        public decimal RealPayAmt { get; set; }

        public decimal PackageItemFlowAmt { get; set; }

        public decimal PackageSaleQuantity { get; set; }

        public bool OrderPlaced
        {
            get
            {
                return m_OrderPlaced;
            }
            set
            {
                m_OrderPlaced = value;
            }
        }
    }
}
