/*
 * Represents one line of an offline sale order, keyed by OrderNo and RowNo, with ParentNo, Owner
 * and ChildItems available for linking package children to a parent line. Besides quantities,
 * prices, discount, promotion and commission fields, it carries attached properties both as a list
 * and as JSON, and seat positions in the same two forms. TasteAmount and CondimentsAmount are
 * computed on every read from AttachPropertyItemList. Each one charges a surcharge either once per
 * line or per unit, depending on whether position data is present, and gives it the sign of
 * SaleQuantity. ItemType reports SaleFlag's Premium value as IsPackage, while SaleFlag returns the
 * raw value.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline
{
    /// <summary>
    /// 销售流水 -子项
    /// </summary>
    public class OfflineSaleItemData : BaseData
    {
        /// <summary>
        /// An int, whereas the item, category and member ids on this line are longs.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Starts as "" rather than null, as do sxid, PromotionName and OperCode.
        /// </summary>
        private string m_orderNo = "";
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }

        private int m_rowNo;
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        private int m_parentNo;
        public int ParentNo
        {
            get { return m_parentNo; }
            set { m_parentNo = value; }
        }

        private long m_itemId;
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        private string m_itemCode;
        public string ItemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }
        private long m_categoryId;
        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }
        private string m_categoryname;
        public string CategoryName
        {
            get { return m_categoryname; }
            set { m_categoryname = value; }
        }

        private string m_itemName;
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        private string m_unitName;
        public string UnitName
        {
            get { return m_unitName; }
            set { m_unitName = value; }
        }

        /// <summary>
        /// PrinterNo and LabelPrint start as "1" rather than null, so a line built without item
        /// options still carries a value.
        /// </summary>
        private string m_printerNo = "1";
        public string PrinterNo
        {
            get { return m_printerNo; }
            set { m_printerNo = value; }
        }

        private string m_labelPrint = "1";
        public string LabelPrint
        {
            get { return m_labelPrint; }
            set { m_labelPrint = value; }
        }
        /// <summary>
        /// 现行价格
        /// </summary>
        private decimal m_originalPrice;
        public decimal OriginalPrice
        {
            get { return m_originalPrice; }
            set { m_originalPrice = value; }
        }

        //10-27-12 新添销售金额Record
        private decimal m_salePrice;
        public decimal SalePrice
        {
            get { return m_salePrice; }
            set { m_salePrice = value; }
        }

        //12-28-12 添加备注
        private string m_memo;
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }


        //属性绑定List 
        private List<AttachPropertyItemData> m_AttachPropertyList = new List<AttachPropertyItemData>();
        /// <summary>
        /// Starts as an empty list, but the setter accepts null; both surcharge getters then return
        /// 0.
        /// </summary>
        public List<AttachPropertyItemData> AttachPropertyItemList
        {
            get { return m_AttachPropertyList; }
            set { m_AttachPropertyList = value; }
        }

        private string m_AttachPropertyJosn;
        /// <summary>
        /// 附加属性 JSON
        /// </summary>
        public string AttachPropertyJson
        {
            // Stored separately from AttachPropertyItemList, and nothing in this class keeps the
            // two in sync, so code that changes one must update the other.
            get { return m_AttachPropertyJosn; }
            set { m_AttachPropertyJosn = value; }
        }

        /// <summary>
        /// 口味加价总额(查询的时候数量已经拿掉，不需要再去乘以销售数量，若使用里面的明细，就需要乘以数量)
        /// </summary>
        public decimal TasteAmount
        {
            // Sums surcharges only for entries whose PropertyCode is exactly "taste"; the
            // comparison is case-sensitive.
            get
            {
                //口味加价
                if (AttachPropertyItemList == null) return 0m;
                decimal amount = 0;
                foreach (var o in AttachPropertyItemList)
                {
                    // Skips entries with a zero quantity or a zero price, so they add nothing even
                    // in the per-unit branch.
                    if(o.Quantity!=0&& o.Price!=0)
                    {
                        if (o.PropertyCode == "taste")
                        {
                            // Position data counts as present when the list is non-empty or the
                            // JSON is neither blank nor exactly "[]". A JSON value such as "[ ]",
                            // with a space, therefore still takes this branch.
                            if ((AttachPositionItemList != null && AttachPositionItemList.Count > 0) || (!string.IsNullOrWhiteSpace(AttachPositionJson) && AttachPositionJson != "[]"))
                            {
                                //商户开台会有选位加价
                                int flag = SaleQuantity < 0 ? -1 : 1;
                                // flag takes SaleQuantity's sign, with zero counted as positive,
                                // and Math.Abs strips the sign of Price×Quantity. For example,
                                // Price 2, Quantity 1 and SaleQuantity 3 add 2; with SaleQuantity
                                // −3 they add −2. The charge is once per line, not per unit.
                                amount += Math.Abs(o.Price * o.Quantity) * flag;
                            }
                            else
                            {
                                //非开台点餐或无属性位置加价的情况按照原先做的逻辑
                                if (!o.IsItemNumEqual)//不是和商品数量一样
                                {
                                    // Reached with no position data and IsItemNumEqual false, and
                                    // charged once per line as in the position branch. When
                                    // IsItemNumEqual is true, the else branch multiplies by
                                    // SaleQuantity without Abs: Price 2, Quantity 1 and
                                    // SaleQuantity 3 give 6, SaleQuantity −3 gives −6, and a
                                    // negative Price keeps its own sign there.
                                    int flag = SaleQuantity < 0 ? -1 : 1;
                                    amount += Math.Abs(o.Price * o.Quantity) * flag;
                                }
                                else//和商品数量一样
                                {
                                    //金额为 属性项单价*属性项数量*单品数量
                                    amount += o.Price * o.Quantity * SaleQuantity;
                                }
                            }
                        }
                    }
                    
                }
                return amount;
            }
           
        }

        /// <summary>
        /// 加配料加价总额(查询的时候数量已经拿掉，不需要再去乘以销售数量，若使用里面的明细，就需要乘以数量)
        /// </summary>
        public decimal CondimentsAmount
        {
            // Applies the same rules as TasteAmount to entries whose PropertyCode is exactly
            // "condiments"; the two getters repeat the same logic and must be changed together to
            // stay consistent.
            get
            {
                //配料加价
                if (AttachPropertyItemList == null) return 0m;
                decimal amount = 0;
                foreach (var o in AttachPropertyItemList)
                {
                    if (o.Quantity != 0 && o.Price != 0)
                    {
                        if (o.PropertyCode == "condiments")
                        {
                            if ((AttachPositionItemList != null && AttachPositionItemList.Count>0)  || (!string.IsNullOrWhiteSpace(AttachPositionJson) && AttachPositionJson != "[]"))
                            {
                                //商户开台会有选位加价
                                int flag = SaleQuantity < 0 ? -1 : 1;
                                amount += Math.Abs(o.Price * o.Quantity) * flag;
                            }
                            else
                            {
                                //非开台点餐或无属性位置加价的情况按照原先做的逻辑
                                if (!o.IsItemNumEqual)//不是和商品数量一样
                                {
                                    int flag = SaleQuantity < 0 ? -1 : 1;
                                    amount += Math.Abs(o.Price * o.Quantity) * flag;
                                }
                                else//和商品数量一样
                                {
                                    //金额为 属性项单价*属性项数量*单品数量
                                    amount += o.Price * o.Quantity * SaleQuantity;
                                }
                            }
                        }
                    }
                }
                return amount;
            }

        }
        /// <summary>
        /// 单商品选择的位置
        /// </summary>
        public List<AttachPositionItemData> AttachPositionItemList { get; set; } = new List<AttachPositionItemData>();
        /// <summary>
        /// Defaults to "[]", which both surcharge getters treat as no positions. Together with the
        /// empty list default, a new line takes the non-position branch until positions are added.
        /// </summary>
        public string AttachPositionJson { get; set; } = "[]";

        /// <summary>
        /// Owner and ChildItems are independent references; setting one does not update the other.
        /// </summary>
        private OfflineSaleItemData m_owner;
        public OfflineSaleItemData Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        private List<OfflineSaleItemData> m_childItems = new List<OfflineSaleItemData>();
        /// <summary>
        /// 子商品
        /// </summary>
        public List<OfflineSaleItemData> ChildItems
        {
            // Replaces a null list with a new empty one on read, so this getter never returns
            // null, although the setter still stores null until the next read.
            get
            {
                if (m_childItems == null)
                {
                    m_childItems = new List<OfflineSaleItemData>();
                }
                return m_childItems;
            }
            set { m_childItems = value; }
        }

        private DiscountReason m_discountReason;
        /// <summary>
        /// 折扣原因
        /// </summary>
        public DiscountReason DiscountReason
        {
            get { return m_discountReason; }
            set { m_discountReason = value; }
        }

        private DiscountType m_discountType;
        /// <summary>
        /// 折扣类型
        /// </summary>
        public DiscountType DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        private long m_promotionID;
        /// <summary>
        /// 促销活动ID
        /// </summary>
        public long PromotionID
        {
            get { return m_promotionID; }
            set { m_promotionID = value; }
        }

        private string m_promotionName = "";
        /// <summary>
        /// 促销活动名称
        /// </summary>
        public string PromotionName
        {
            get { return m_promotionName; }
            set { m_promotionName = value; }
        }

        private short m_promotionIsUpload;
        /// <summary>
        /// 促销活动是否上传 0-未上传 1-已上传
        /// </summary>
        public short PromotionIsUpload
        {
            get { return m_promotionIsUpload; }
            set { m_promotionIsUpload = value; }
        }

        private decimal m_saleQuantity;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQuantity
        {
            // Its sign decides the sign of both surcharge getters, so a negative quantity yields
            // negative taste and condiment amounts.
            get { return m_saleQuantity; }
            set { m_saleQuantity = value; }
        }
        /// <summary>
        /// A decimal, while ReturnQuantity further down is an int; the two fields are separate and
        /// nothing here links them.
        /// </summary>
        private decimal m_returnsaleQuantity;
        /// <summary>
        /// 退款数量
        /// </summary>
        public decimal ReturnSaleQty
        {
            get { return m_returnsaleQuantity; }
            set { m_returnsaleQuantity = value; }
        }

        /// <summary>
        /// SaleMoney, Amount and RealPayAmt are all stored values; none is derived from prices or
        /// quantities in this class.
        /// </summary>
        private decimal m_saleMoney;
        /// <summary>
        /// 商品的销售总金额
        /// </summary>
        public decimal SaleMoney
        {
            get { return m_saleMoney; }
            set { m_saleMoney = value; }
        }

        public SaleFlowItemSaleType ItemType
        {
            // Maps Premium to IsPackage and passes every other SaleFlag value through unchanged.
            // The setter writes the shared field directly, so after assigning Premium through
            // ItemType, reading ItemType gives IsPackage while SaleFlag still gives Premium.
            get
            {
                SaleFlowItemSaleType st = SaleFlowItemSaleType.General;
                if (m_saleFlag == SaleFlowItemSaleType.Premium)
                {
                    st = SaleFlowItemSaleType.IsPackage;
                }
                else
                {
                    st = m_saleFlag;
                }

                return st;
            }
            set
            {
                m_saleFlag = value;
            }
        }

        /// <summary>
        /// Shared backing field for both SaleFlag and ItemType.
        /// </summary>
        private SaleFlowItemSaleType m_saleFlag;
        /// <summary>
        /// 销售标志
        /// </summary>
        public SaleFlowItemSaleType SaleFlag
        {
            get { return m_saleFlag; }
            set { m_saleFlag = value; }
        }

        private decimal m_amount;
        /// <summary>
        /// 应收金额-（总额）
        /// </summary>
        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        private int  m_returnQuantity;
        /// <summary>
        /// 退货数量
        /// </summary>
        public int ReturnQuantity
        {
            get { return m_returnQuantity; }
            set { m_returnQuantity = value; }
        }

        private string m_sxid = "";
        /// <summary>
        /// 上下文ID
        /// </summary>
        public string sxid
        {
            get { return m_sxid; }
            set { m_sxid = value; }
        }

        //所有订单统一表(TSaleFlow)冗余字段
        public long MarketerId { get; set; }
        public long FlowId { get; set; }
        public string CardNo { get; set; }

        /// <summary>
        /// Defaults to the string "N", not a bool.
        /// </summary>
        public string IsPriceChange { get; set; } = "N";

        /// <summary>
        /// Stored, not computed; nothing here ties it to TasteAmount or CondimentsAmount.
        /// </summary>
        private decimal m_attachAmount;
        public decimal AttachAmount
        {
            get { return m_attachAmount; }
            set { m_attachAmount = value; }
        }

        private int m_custNum;
        /// <summary>
        /// 桌位
        /// </summary>
        public int CustNum
        {
            get { return m_custNum; }
            set { m_custNum = value; }
        }

        /// <summary>
        /// Holds DateTime's default minimum value until a caller sets it.
        /// </summary>
        private DateTime m_operDate;
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }

        private long m_memberId;
        public long MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }
        public long SubdId { get; set; }
        public string SubdName { get; set; }
        private OrderFromType m_fromType;
        public OrderFromType FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        /// <summary>
        /// 临时订单号 用于堂食选位的标记 非数据库字段
        /// </summary>
        public string TemporaryOrderNo { get; set; }
        /// <summary>
        /// 预点物理商品的ID
        /// </summary>
        public long SpellItemId { get;set; }

        /// <summary>
        /// 称重数量
        /// </summary>
        public decimal WeightCount { get; set; }

        public string WeightCountUnit { get; set; }

        private string m_operCode = "";
        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }

        private long m_waiterid;
        public long WaiterId
        {
            get { return m_waiterid; }
            set { m_waiterid = value; }
        }
        private long m_saleterId;
        public long SaleterId
        {
            get { return m_saleterId; }
            set { m_saleterId = value; }
        }

        private long m_itemOperId;
        public long ItemOperId
        {
            get { return m_itemOperId; }
            set { m_itemOperId = value; }
        }

        private decimal m_WaiterDeductAmt;
        public decimal WaiterDeductAmt
        {
            get { return m_WaiterDeductAmt; }
            set { m_WaiterDeductAmt = value; }
        }

        private decimal m_DishDeductAmt;
        public decimal DishDeductAmt
        { get { return m_DishDeductAmt; } set { m_DishDeductAmt = value; } }

        private decimal m_SalterDeductAmt;
        public decimal SalterDeductAmt
        { get { return m_SalterDeductAmt; } set { m_SalterDeductAmt = value; } }
        /// <summary>
        /// The three CommissionWay values and the deduct and amount decimals around them are stored
        /// as given; this class computes no commission.
        /// </summary>
        private CommissionWay m_dishDeduct;
        public CommissionWay dishDeduct
        {
            get { return m_dishDeduct; }
            set { m_dishDeduct = value; }
        }
        private decimal m_dishAmt;
        public decimal dishAmt
        {
            get { return m_dishAmt; }
            set { m_dishAmt = value; }
        }

        private CommissionWay m_ServiceDeduct;
        public CommissionWay ServiceDeduct
        {
            get { return m_ServiceDeduct; }
            set { m_ServiceDeduct = value; }
        }
        private decimal m_ServiceAmt;
        public decimal ServiceAmt
        {
            get { return m_ServiceAmt; }
            set { m_ServiceAmt = value; }
        }

        private CommissionWay m_SaleDeduct;
        public CommissionWay SaleDeduct
        {
            get { return m_SaleDeduct; }
            set { m_SaleDeduct = value; }
        }
        private decimal m_SaleAmt;
        public decimal SaleAmt
        {
            get { return m_SaleAmt; }
            set { m_SaleAmt = value; }
        }

        /// <summary>
        /// A reference to the item's master data, null until assigned.
        /// </summary>
        private ItemData m_itemData;
        public ItemData ItemData
        {
            get { return m_itemData; }
            set { m_itemData = value; }
        }

        /// <summary>
        /// 应收金额 四舍五入之前的精确到分的钱
        /// </summary>
        public decimal RealPayAmt { get; set; }

        /// <summary>
        /// 子商品明细
        /// </summary>
        public decimal PackageItemOrginalAmount { get; set; }

        /// <summary>
        /// Stored like the other package amounts; nothing here derives it from the child lines.
        /// </summary>
        public decimal PackageItemDiscountAmount { get; set; }

        public decimal PackageItemAddPrice { get; set; }

        /// <summary>
        /// 子商品计算方式
        /// </summary>
        public decimal PackageItemFlowAmt { get; set; }

        /// <summary>
        /// 加价前的价格  加菜校正价格
        /// </summary>
        public decimal BeforePrice { get; set; }
    }
}
