/*
 * Models one line of a takeaway order plus the ordering user's extra details.
 * TakeawayOrderSaleItem keeps identity, quantities, prices, tax and tag data, and it nests further
 * sale items in combos. Its specification and property lists are held as objects but exposed
 * twice: as JSON text through skus and propertys, and as typed lists through skuList and
 * propertyList, which Json.NET skips. orderId and orderNo fall back to the external id and number
 * when their own value is empty, and several string getters replace null with a default.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    public class TakeawayOrderSaleItem : EntityBase
    {
        public TakeawayOrderSaleItem()
        { 

        }

        private long m_tenantId;
        /// <summary>
        /// 租户标识
        /// </summary>
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }


        private long m_branchId;
        /// <summary>
        /// 门店标识
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        private int m_rowNo;
        /// <summary>
        /// 行号
        /// </summary>
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        private int m_pRowNo;
        /// <summary>
        /// 父级行号
        /// </summary>
        public int PRowNo
        {
            get { return m_pRowNo; }
            set { m_pRowNo = value; }
        }

        /// <summary>
        /// Starts as an empty string so that the fallback in the getter applies to a new item.
        /// </summary>
        private string m_orderId = "";

        /// <summary>
        /// 订单唯一凭证
        /// </summary>
        public string orderId
        {
            get {
                // When no id of its own has been set, the getter copies extOrderId into m_orderId
                // and returns it. For example, with m_orderId empty and extOrderId "A1" it returns
                // "A1"; a later change to extOrderId no longer affects orderId, because the stored
                // value is now non-empty.
                if (string.IsNullOrEmpty(m_orderId))
                {
                    // A null extOrderId becomes an empty string, so the getter never returns null,
                    // and the next read tries the fallback again.
                    m_orderId = this.extOrderId ?? "";
                }
                return m_orderId;
            }
            set { m_orderId = value; }
        }

        private string m_extOrderId = "";

        /// <summary>
        /// 订单唯一凭证
        /// </summary>
        public string extOrderId
        {
            get { return m_extOrderId; }
            set { m_extOrderId = value; }
        }

        private string m_extOrderNo = "";
     
        /// <summary>
        ///订单业务流水号
        /// </summary>
        public string extOrderNo
        {
            get { return m_extOrderNo; }
            set { m_extOrderNo = value; }
        }
        private string m_orderNo = "";

        /// <summary>
        ///订单业务流水号
        /// </summary>
        public string orderNo
        {
            get
            {
                // The same cached fallback as orderId, using extOrderNo; setting orderNo to empty
                // or null lets the next read fall back again.
                if (string.IsNullOrEmpty(m_orderNo))
                {
                    m_orderNo = this.extOrderNo ?? "";
                }
                return m_orderNo;
            }
            set { m_orderNo = value; }
        }
        private string m_pid = "";
        /// <summary>
        /// 商品编码
        /// </summary>
        public string pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }
        private string m_subPid = "";
        /// <summary>
        /// 子商品编码
        /// </summary>
        public string subPid
        {
            get { return m_subPid; }
            set { m_subPid = value; }
        }


        private string m_upc = "";
        /// <summary>
        /// 商品编码
        /// </summary>
        public string upc
        {
            get { return m_upc; }
            set { m_upc = value; }
        }

        private bool m_isDiscount;
        /// <summary>
        /// 是否促销特价
        /// </summary>
        public bool isDiscount
        {
            get { return m_isDiscount; }
            set { m_isDiscount = value; }
        }

        private string m_name = "";
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private float m_price;
        /// <summary>
        /// 商品销售价格
        /// </summary>
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        private float m_totalPrice;
        /// <summary>
        /// 合计金额
        /// </summary>
        public float totalPrice
        {
            // totalPrice is stored, not computed from price and num, so keep them in step when
            // changing either; the same holds for realTimeTotalPrice.
            get { return m_totalPrice; }
            set { m_totalPrice = value; }
        }
        private float m_realTimePrice;
        /// <summary>
        /// 商品销售价格
        /// </summary>
        public float realTimePrice
        {
            get { return m_realTimePrice; }
            set { m_realTimePrice = value; }
        }

        private float m_realTimeTotalPrice;
        /// <summary>
        /// 合计金额
        /// </summary>
        public float realTimeTotalPrice
        {
            get { return m_realTimeTotalPrice; }
            set { m_realTimeTotalPrice = value; }
        }
        private float m_num;
        /// <summary>
        /// 商品数量
        /// </summary>
        public float num
        {
            get { return m_num; }
            // A float quantity, so fractional amounts such as 0.5 can be recorded.
            set { m_num = value; }
        }

        private float m_boxNum;
        /// <summary>
        /// 销售箱数
        /// </summary>
        public float boxNum
        {
            get { return m_boxNum; }
            set { m_boxNum = value; }
        }

        private float m_boxPrice;
        /// <summary>
        /// 销售箱价格
        /// </summary>
        public float boxPrice
        {
            get { return m_boxPrice; }
            set { m_boxPrice = value; }
        }

        private int m_productTagUid;
        /// <summary>
        /// 商品分组ID
        /// </summary>
        public int productTagUid
        {
            get { return m_productTagUid; }
            set { m_productTagUid = value; }
        }

        private string m_productTagName = "";

        /// <summary>
        /// 商品分组名称
        /// </summary>
        public string productTagName
        {
            // Null is turned into an empty string on read, so callers never receive null here,
            // even after assigning it.
            get { return m_productTagName ?? ""; }
            set { m_productTagName = value; }
        }

        private string m_bagNo = "";
        /// <summary>
        /// 商品打包配送标识
        /// </summary>
        public string bagNo
        {
            get { return m_bagNo ?? ""; }
            set { m_bagNo = value; }
        }

        private string m_taxRate = "";
        /// <summary>
        /// 商品税码
        /// </summary>
        public string taxRate
        {
            // As with productTagName and bagNo, null reads back as an empty string.
            get { return (m_taxRate) ?? ""; }
            set { m_taxRate = value; }
        }
        private string m_taxCategoryCode = "";
        /// <summary>
        /// 商品税码编码
        /// </summary>
        public string taxCategoryCode
        {
            // Unlike taxRate, this getter has no null guard, so an assigned null is returned as
            // null.
            get { return m_taxCategoryCode; }
            set { m_taxCategoryCode = value; }
        }

        private string m_operDate;
        /// <summary>
        /// 商品操作日期
        /// </summary>
        public string OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }

        private string m_type = "";
        /// <summary>
        /// 商品类型
        /// </summary>
        public string type
        {
            // The normal fallback applies only after null is assigned, because the field starts as
            // an empty string; a new item therefore reports an empty type, not normal.
            get { return (m_type) ?? "normal"; }
            set { m_type = value; }
        }

        private string m_extTag = "";
        /// <summary>
        /// 扩展标记
        /// </summary>
        public string extTag
        {
            get { return m_extTag; }
            set { m_extTag = value; }
        }

        private bool m_isDelete;
        /// <summary>
        /// 是否已删除	
        /// </summary>
        public bool isDelete
        {
            get { return m_isDelete; }
            set { m_isDelete = value; }
        }

        private string m_deleteDate;
        /// <summary>
        /// 删除日期
        /// </summary>
        public string deleteDate
        {
            get { return m_deleteDate; }
            set { m_deleteDate = value; }
        }

        /// <summary>
        /// Backs both skus and skuList, so a change made through either one is seen by the other.
        /// </summary>
        private List<TakeawayOrderSku> m_skus = new List<TakeawayOrderSku>();
        /// <summary>
        /// 商品规格数组
        /// </summary>
        public string skus
        {
            // Serializes on every read, so the text always reflects the current list, and repeated
            // reads redo the work each time.
            get { return JsonConvert.SerializeObject(m_skus); }
            set
            {
                // Null input is replaced by the JSON literal null, which deserializes to null and
                // then falls back to a new empty list, so assigning null gives an empty list that
                // reads back as [].
                string sJsonValue = value ?? "null";
                // Malformed JSON makes JsonConvert throw before the assignment, so the previous
                // list stays in place.
                m_skus = JsonConvert.DeserializeObject<List<TakeawayOrderSku>>(sJsonValue) ?? new List<TakeawayOrderSku>();
            }
        }

        private List<TakeawayOrderProperty> m_propertys = new List<TakeawayOrderProperty>();

        /// <summary>
        /// 商品属性数组
        /// </summary>
        public string propertys
        {
            get { return JsonConvert.SerializeObject(m_propertys); }
            set
            {
                // The same round trip as skus, with TakeawayOrderProperty elements, including the
                // empty-list fallback for null.
                string sJsonValue = value ?? "null";
                m_propertys = JsonConvert.DeserializeObject<List<TakeawayOrderProperty>>(sJsonValue) ?? new List<TakeawayOrderProperty>();
            }
        }

        /// <summary>
        /// 商品规格数组
        /// </summary>
        [JsonIgnore]
        public List<TakeawayOrderSku> skuList
        {
            // [JsonIgnore] keeps Json.NET from writing the list twice; only the string form
            // appears in serialized output.
            get { return m_skus; }
            set
            {
                // This setter has no null guard, unlike the skus setter, so assigning null leaves
                // the list null, and skus then returns the text null.
                m_skus = value;
            }
        }

        /// <summary>
        /// 商品属性数组
        /// </summary>
        [JsonIgnore]
        public List<TakeawayOrderProperty> propertyList
        {
            get { return m_propertys; }
            set
            {
                // The same as skuList: a null assigned here makes propertys return the text null.
                m_propertys = value;
            }
        }
        private string m_fromType = "";
        /// <summary>
        /// 订单来源
        /// </summary>
        public string FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        private string m_memo = "";
        /// <summary>
        /// 商品备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }

        }

        private float m_addPrice;

        /// <summary>
        /// 加价价格
        /// </summary>
        public float AddPrice
        {
            // A float add-on price kept separate from price and totalPrice; nothing here folds it
            // into either.
            get { return m_addPrice; }
            set { m_addPrice = value; }
        }

        private List<TakeawayOrderSaleItem> m_combos = new List<TakeawayOrderSaleItem>();
        /// <summary>
        /// 商品组合项
        /// </summary>
        public List<TakeawayOrderSaleItem> combos
        {
            // Holds child sale items of the same type, so a combo line can nest its components,
            // and each child can nest further; the list starts empty, not null.
            get { return m_combos; }
            set { m_combos = value; }
        }

    }

    public class TakeawayOrderUserExtInfo
    {
        public TakeawayOrderUserExtInfo()
        { }

        private string m_giverPhone;

        /// <summary>
        /// 下单人手机号
        /// </summary>
        public string giverPhone
        {
            get { return m_giverPhone; }
            // Null is stored as empty on assignment, but the field itself starts null, so a
            // giverPhone that was never set still reads as null.
            set { m_giverPhone = value ?? ""; }
        }

        private string m_greeting;

        /// <summary>
        /// 赠言				
        /// </summary>
        public string greeting
        {
            get { return m_greeting; }
            // The same null-to-empty rule as giverPhone, with the same null result when greeting
            // was never assigned.
            set { m_greeting = value ?? ""; }
        }
    }
}
