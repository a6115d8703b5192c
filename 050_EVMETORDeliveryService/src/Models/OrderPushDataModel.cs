/*
 * Describes the shape of a pushed order. One order object carries scalar header fields and lists
 * of payments, discounts and products. Each product nests tags, requirements, properties, skus and
 * combos, and some of those nest further skus or properties. All types are auto-property holders
 * with no logic, so collections stay null until set and no totals are computed. Money fields are
 * mostly decimal, but counts, coordinates, payType and Sku.price are strings.
 */
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models
{
    public class CanDaoOrderDataModel
    {
        //发票抬头
        public string invoiceTitle { get; set; }
        //订单类型
        public string orderType { get; set; }
        //订单生成时间
        public string orderTime { get; set; }
        //门店id
        public string subStoreId { get; set; }
        //订单id
        public string orderId { get; set; }

        /// <summary>
        /// String identifier kept alongside orderId, extId, meiTuanId and orderNo; no type here
        /// links these values, so each must be filled on its own.
        /// </summary>
        public string extOrderId { get; set; }

        //第三方订单ID
        public string extId { get; set; }

        public string meiTuanId { get; set; }

        public string orderNo { get; set; }

        public string userChannel { get; set; }
       
        public string userRemark { get; set; }

        public string posOrderNo { get; set; }

        public string takeMealSn { get; set; }

        /// <summary>
        /// storeId, extStoreId and subStoreId are independent strings, so a consumer matching
        /// stores must decide which one to compare.
        /// </summary>
        public string storeId { get; set; }

        public string extStoreId { get; set; }

        public string customerHotline { get; set; }

        public string brandId { get; set; }

        public string brandName { get; set; }
      
        public string floorNo { get; set; }

        public string floorName { get; set; }

        public string bindPhone { get; set; }

        public string bindName { get; set; }

        public string menuId { get; set; }

        /// <summary>
        /// Count held as a string, so arithmetic needs parsing first, and a null or empty value is
        /// possible.
        /// </summary>
        public string counts { get; set; }

        public string name { get; set; }

        public string phone { get; set; }

        public string address { get; set; }


        public string sendType { get; set; }

        /// <summary>
        /// sendTime and appointmentTime are strings and are not parsed into dates here.
        /// </summary>
        public string sendTime { get; set; }

        public string appointmentTime { get; set; }

        public string fromType { get; set; }

        /// <summary>
        /// payType is a string, while each entry in paymentDetails carries a decimal amount; the
        /// two are not checked against each other.
        /// </summary>
        public string payType { get; set; }


        /// <summary>
        /// May be null or empty; nothing requires its amounts to add up to price.
        /// </summary>
        public List<CanDaoPayment> paymentDetails { get; set; }

        //是否需要开发票
        public bool isInvoice { get; set; }
        /// <summary>
        /// invoiceType, invoice and taxNo are set independently of isInvoice; the flag neither
        /// clears nor requires them.
        /// </summary>
        public string invoiceType { get; set; }

        public string invoice { get; set; }

        public string taxNo { get; set; }

        /// <summary>
        /// Decimal money fields with no enforced relation; productPrice, deliveryFee and mealFee,
        /// for example, are not summed into price by this type.
        /// </summary>
        public decimal price { get; set; }

        public decimal productPrice { get; set; }

        public decimal realTimeProductPrice { get; set; }

        public decimal deliveryFee { get; set; }

        /// <summary>
        /// merchantPrice and the two bear fields are separate decimals; a split such as 3 by the
        /// merchant and 2 by the platform is not checked against discountTotalPrice.
        /// </summary>
        public decimal merchantPrice { get; set; }

        public decimal merchantBearPrice { get; set; }

        public decimal thirdPlatformBearPrice { get; set; }

        public decimal commission { get; set; }

        public decimal mealFee { get; set; }

        public decimal discountTotalPrice { get; set; }
        public decimal deliveryDisTotalPrice { get; set; }

        /// <summary>
        /// Each discount splits its price into thirdSubsidy and merchantSubsidy, again with no
        /// check that the two sum to price.
        /// </summary>
        public List<CanDaoDiscout> discounts { get; set; }
   
        /// <summary>
        /// orderStatus (string) and status (int) coexist, and neither is derived from the other, so
        /// a consumer must pick one.
        /// </summary>
        public string orderStatus { get; set; }
        public int status { get; set; }

        public string orderDate { get; set; }

        public string userNote { get; set; }

        /// <summary>
        /// Coordinates are strings, so null, empty or zero values can all appear and numeric use
        /// needs parsing.
        /// </summary>
        public string longitude { get; set; }

        public string latitude { get; set; }

        /// <summary>
        /// tableNum is an int, but peopleNum is a decimal.
        /// </summary>
        public int tableNum { get; set; }

        public decimal peopleNum { get; set; }

        /// <summary>
        /// Defaults to false on a new object, so an unset flag reads the same as an explicit false.
        /// </summary>
        public bool isThirdDistribute { get; set; }

        public string sn { get; set; }

        public string thirdSn { get; set; }

        public string totalWeight { get; set; }

        public string tradeNo { get; set; }

        /// <summary>
        /// Main product list; each entry nests its own tags, requirements, properties, skus and
        /// combos.
        /// </summary>
        public List<CanDaoProduct> products { get; set; }

        /// <summary>
        /// Like the other bools, false unless assigned.
        /// </summary>
        public bool isPayed { get; set; }

        public string userId { get; set; }

        public string registerPhone { get; set; }

        public string nickName { get; set; }

        public string thirdUserId { get; set; }

        public string openId { get; set; }
    }

    //支付方式
    public class CanDaoPayment
    {
        /// <summary>
        /// Payment type is a bool, so only two values fit; the readable label travels in typeName.
        /// </summary>
        public bool type { get; set; }
        public decimal money { get; set; }
        public string typeName { get; set; }
    }

    //折扣优惠信息
    public class CanDaoDiscout
    {
        //优惠基础活动Id
        public string pid { get; set; }
        //优惠类型
        public string type { get; set; }
        //优惠子类型
        public string childType { get; set; }
        //第三方主键
        public string thirdId { get; set; }
        //优惠标题
        public string title { get; set; }
        //优惠描述 
        public string content { get; set; }
        //优惠描述英文 
        public string contentEng { get; set; }
        //优惠金额
        public decimal price { get; set; }
        //第三方承担优惠金额
        public decimal thirdSubsidy { get; set; }
        //商家承担优惠金额
        public decimal merchantSubsidy { get; set; }
    }

    /// <summary>
    /// One product line: identity and mapping strings, several decimal price and fee fields, group
    /// flags, and nested lists for tags, requirements, properties, skus and combos.
    /// </summary>
    public class CanDaoProduct
    {
        //商品编号
        public string pid { get; set; }

        public string extId { get; set; }

        public string extName { get; set; }

        public string extMappingType { get; set; }

        public string typeId { get; set; }


        public string name { get; set; }

        public string nameEn { get; set; }

        public string aliasName { get; set; }

        public decimal price { get; set; }

        public decimal weight { get; set; }

        public string weightDimension { get; set; }

        /// <summary>
        /// totalPrice and realTimeTotalPrice are stored, not computed; a price of 12 with num 2
        /// still needs totalPrice 24 set explicitly.
        /// </summary>
        public decimal totalPrice { get; set; }

        public decimal realTimePrice { get; set; }

        public decimal realTimeTotalPrice { get; set; }

        /// <summary>
        /// Decimal quantity, so fractional amounts fit.
        /// </summary>
        public decimal num { get; set; }

        public string editType { get; set; }

        /// <summary>
        /// The meal fee fields, mealFeeMode included, are all decimals and are not derived from one
        /// another.
        /// </summary>
        public decimal mealFee { get; set; }

        public decimal mealFeeMode { get; set; }

        public decimal mulMealFee { get; set; }

        public decimal part { get; set; }

        public decimal totalMealFee { get; set; }

        /// <summary>
        /// False unless assigned, as with every bool here.
        /// </summary>
        public bool thirdAssemble { get; set; }

        public decimal ownCommission { get; set; }


        public bool isInMainFoodAreas { get; set; }

        public bool isInExtFoodArea { get; set; }

        /// <summary>
        /// Four separate group flags; more than one may be true at once, since nothing here makes
        /// them exclusive.
        /// </summary>
        public bool isGroupAItem { get; set; }

        public bool isGroupBItem { get; set; }

        public bool isGroupCItem { get; set; }

        public bool isGroupDItem { get; set; }

        //商品标签
        public List<CanDaoProductTag> productTags { get; set; }

        //商品标签编号
        public string tagUid { get; set; }

        /// <summary>
        /// tagUid and tagName here are single values, next to the productTags list that holds pairs
        /// of the same fields.
        /// </summary>
        public string tagName { get; set; }
        //口袋编号
        public string bagNo { get; set; }

        //商品做法
        public List<CanDaoListRequirements> listRequirements { get; set; }

        //商品属性
        public List<CanDaoProperty> propertys { get; set; }
        
        //商品明细
        public List<Sku> skus { get; set; }

        //套餐商品
        public List<Combos> combos { get; set; }
        //盒数
        public decimal boxNum { get; set; }
        //盒价
        public decimal boxPrice { get; set; }
    }
    //子项组合套餐
    public class Combos
    {
        /// <summary>
        /// pid and subPid are plain strings; no link to the parent product's pid is enforced.
        /// </summary>
        public string pid { get; set; }

        public string subPid { get; set; }

        public string name { get; set; }

        public decimal num { get; set; }

        public decimal price { get; set; }

        /// <summary>
        /// addPrice is a decimal kept apart from price; how the two combine is left to the
        /// consumer.
        /// </summary>
        public decimal addPrice { get; set; }

        public List<Sku> skus { get; set; }
    }

    //规格明细
    public class Sku
    {
        public string name { get; set; }

        /// <summary>
        /// Price is a string here, unlike the decimal prices elsewhere in the file, so it must be
        /// parsed before any sum.
        /// </summary>
        public string price { get; set; }
    }
    //商品标签
    public class CanDaoProductTag
    {
        //商品标签编号
        public string tagUid { get; set; }
        //商品标签名称
        public string tagName { get; set; }
    }

    //做法要求
    public class CanDaoListRequirements
    {
        //做法要求索引
        public int index { get; set; }
        //做法要求添加数量
        public decimal num { get; set; }
        //做法编辑类型
        public string editType { get; set; }
        //做法要求
        public string name { get; set; }
        //做法英文要求
        public string nameEn { get; set; }
        //做法对应属性
        public List<CanDaoProperty> propertys { get; set; }
    }

    //商品属性
    public class CanDaoProperty
    {
        //系统内属性分类名
        public string title { get; set; }
        //属性id
        public string propertyId { get; set; }
        //子属性id
        public string subPropertyId { get; set; }
        //子属性名称
        public string name { get; set; }
    }

    /// <summary>
    /// Sub-item with its own index, prices and flags, plus a list of selectable products.
    /// </summary>
    public class CanDaoItem
    {
        //子项索引
        public int index { get; set; }
        //子项名称
        public string name { get; set; }
        //子项英文名称
        public string nameEn { get; set; }
        //子项单价
        public decimal price { get; set; }
        //子项重量
        public decimal weight { get; set; }
        //子项实时价（会员价）
        public decimal realTimePrice { get; set; }
        //是否按子项标准类型
        public bool isStandardType { get; set; }
        //商品编辑类型
        public string editType { get; set; }
        //子项可选商品
        public List<CanDaoItemProduct> itemProduct { get; set; }
    }

    /// <summary>
    /// Describes a selectable product by external id, name and mapping type, the same three strings
    /// CanDaoProduct carries.
    /// </summary>
    public class CanDaoItemProduct
    {
        //商品外部ID
        public string extId { get; set; }
        //商品名称
        public string extName { get; set; }
        //商品绑定类型
        public string extMappingType { get; set; }
    }
}
