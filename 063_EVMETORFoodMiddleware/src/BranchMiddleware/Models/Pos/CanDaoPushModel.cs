using System;
using EVMETOR.Food.Branch.Core;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 餐道推送方的数据
    /// </summary>
    public class CanDaoPushData<T>
    {
        /// <summary>
        /// 推送数据集合
        /// </summary>
        public T data { get; set; }
        
        /// <summary>
        /// 回调方法名
        /// </summary>
        public string actionName { get; set; }

        /// <summary>
        /// 接口名称
        /// </summary>
        public string serviceType { get; set; }

        /// <summary>
        /// 厂商标识
        /// </summary>
        public string vendor { get; set; }

        /// <summary>
        /// 调用秘钥
        /// </summary>
        public string accessKey { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string storeId { get; set; }
    }


    /// <summary>
    /// 餐道呼叫云端生成订单数据
    /// </summary>
    public class CanDaoOrderDataModel
    {
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoiceTitle { get; set; }

        /// <summary>
        /// 订单类型
        /// 1.堂食
        /// 2.打包带走
        /// 3.外卖
        /// </summary>
        public string orderType { set; get; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string orderTime { set; get; }

        /// <summary>
        /// 子门店ID
        /// </summary>
        public string subStoreId { set; get; }

        #region 订单编号相关
        /// <summary>
        /// 平台订单编号
        /// </summary>
        public long orderId { set; get; }

        /// <summary>
        /// 第三方订单编号
        /// </summary>
        public string extOrderId { set; get; }

        /// <summary>
        /// 流水号-
        /// </summary>
        public string extId { set; get; }

        /// <summary>
        /// 美团流水号
        /// </summary>
        public string meiTuanId { set; get; }

        /// <summary>
        /// POS订单号
        /// </summary>
        public string orderNo { set; get; }

        /// <summary>
        /// 用户来源渠道
        /// </summary>
        public string userChannel { set; get; }

        /// <summary>
        /// 用户留言
        /// </summary>
        public string userRemark { set; get; }

        /// <summary>
        /// 开台单号，支持预订单时开台功能
        /// </summary>
        public string posOrderNo { set; get; }


        /// <summary>
        /// 取货单号
        /// </summary>
        public string takeMealSn { set; get; }

        #endregion


        #region  门店相关
        /// <summary>
        /// 门店编号
        /// </summary>
        public string storeId { set; get; }
        /// <summary>
        /// 第三方门店编号
        /// </summary>
        public string extStoreId { set; get; }

        /// <summary>
        /// 门店电话
        /// </summary>
        public string customerHotline { set; get; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public string brandId { set; get; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName { set; get; }

        /// <summary>
        /// 楼面号
        /// </summary>
        public string floorNo { set; get; }

        /// <summary>
        /// 楼面名称
        /// </summary>
        public string floorName { set; get; }

        #endregion

        /// <summary>
        /// 绑定的手机号
        /// </summary>
        public string bindPhone { set; get; }

        /// <summary>
        /// 绑定用餐人名称
        /// </summary>
        public string bindName { set; get; }


        /// <summary>
        /// 菜单ID
        /// </summary>
        public string menuId { set; get; }

        /// <summary>
        /// 桌号-
        /// </summary>
        public string counts { set; get; }

        #region  配送属性
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string phone { set; get; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { set; get; }
        /// <summary>
        /// 配送类型
        /// 1.立即送出
        /// 2.预约
        /// </summary>
        public string sendType { set; get; }
        /// <summary>
        /// 立即送出时间（取决于商户营业时间）
        /// </summary>
        public string sendTime { set; get; }
        /// <summary>
        /// 预约送餐时间
        /// </summary>
        public string appointmentTime { set; get; }

        #endregion 

        #region  view原requirements中的数据

        /// <summary>
        /// No documentation is given for this field. It is bound as a string as it stands.
        /// </summary>
        public string fromType { set; get; }

        /// <summary>
        /// 付款类型 （默认1）
        /// 1.款到发货（全额支付）
        /// 2.货到付款（全额支付）
        /// 3.付部分款
        /// </summary>
        public string payType { get; set; }

        /// <summary>
        /// 订单的多种支付方式的组合，不能超过订单总金额
        /// </summary>
        public List<CanDaoPayment> paymentDetails { set; get; }
        #endregion

        #region 发票数据
        public bool isInvoice { set; get; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public string invoiceType { set; get; }

        public decimal price { set; get; }


        /// <summary>
        /// 发票内容
        /// </summary>
        public string invoice { set; get; }

        /// <summary>
        /// 纳税识别好
        /// </summary>
        public string taxNo { set; get; }
        #endregion

        #region 价格设置 
        ///其他价格
        /// <summary>
        /// 原总价（菜品的，不包括各种费用，果盘）
        /// </summary>
        public decimal productPrice { set; get; }

        /// <summary>
        /// 实时总价 （菜品的实时总价，不包含取菜费和加工费用）
        /// </summary>
        public decimal realTimeProductPrice { set; get; }

        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal deliveryFee { set; get; }

        /// <summary>
        /// 商家承担的优惠（一般指传统优惠）
        /// </summary>
        public decimal merchantPrice { set; get; }

        /// <summary>
        /// 商家承担费用合计 （新增)
        /// </summary>
        public decimal merchantBearPrice { set; get; }
        /// <summary>
        /// 平台承担费用 （新增)
        /// </summary>
        public decimal thirdPlatformBearPrice { set; get; }
        /// <summary>
        /// 第三方待入账
        /// </summary>
        public decimal commission { set; get; }

        /// <summary>
        /// 餐盒费
        /// </summary>
        public decimal mealFee { set; get; }

        /// <summary>
        /// 折扣合计
        /// </summary>
        public decimal discountTotalPrice { set; get; }

        /// <summary>
        /// 配送优惠
        /// </summary>
        public decimal deliveryDisTotalPrice { set; get; }

        /// <summary>
        /// 会员折扣
        /// </summary>
        public List<CanDaoDiscout> discounts { set; get; }

        #endregion
        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }
        /// <summary>
        /// An int status kept beside the string orderStatus. The two fields are independent.
        /// </summary>
        public int status { get; set; }
        

        /// <summary>
        /// 下单的时间
        /// </summary>
        public string orderDate { get; set; }
        
        /// <summary>
        /// 用户留言
        /// </summary>
        public string userNote { get; set; }
        
        /// <summary>
        /// 下单人的经度
        /// </summary>
        public string longitude { get; set; }

        /// <summary>
        /// 下单人的纬度
        /// </summary>
        public string latitude { get; set; }
        
        /// <summary>
        /// 桌号
        /// </summary>
        public int tableNum { set; get; }
        /// <summary>
        /// 用餐人数
        /// </summary>
        public decimal peopleNum { get; set; }

        /// <summary>
        /// 是否是第三方配送 true 是 其他都是false
        /// </summary>
        public bool isThirdDistribute
        {
            get;
            set;
        }

        /// <summary>
        /// 餐道调用平台生成的单号
        /// </summary>
        
        public string sn { set; get; }
        /// <summary>
        /// 第三方单号
        /// </summary>
        public string thirdSn { set; get; }
        /// <summary>
        /// 总重量
        /// </summary>
        public string totalWeight { get; set; }
        /// <summary>
        /// 第三方订单交易号
        /// </summary>
        public string tradeNo { get; set; }
        /// <summary>
        /// 菜
        /// </summary>
        public List<CanDaoProduct> products { set; get; }
        /// <summary>
        /// 是否已经支付
        /// </summary>
        public bool isPayed { set; get; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public string userId { set; get; }
        /// <summary>
        /// 注册手机号
        /// </summary>
        public string registerPhone { set; get; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickName { set; get; }
        /// <summary>
        /// 第三方登陆的Id
        /// </summary>
        public string thirdUserId { set; get; }
        /// <summary>
        /// openId
        /// </summary>
        public string openId { set; get; }
    }

    /// <summary>
    /// 支付方式
    /// </summary>
    public class CanDaoPayment
    {
        /// <summary>
        /// 付款方式 true 支付宝 false 微信
        /// </summary>
        public bool type { set; get; }
        /// <summary>
        /// 付款总额 元
        /// </summary>
        public decimal money { set; get; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string typeName { set; get; }
    }

    /// <summary>
    /// One discount on an order, with its cost split between the platform (thirdSubsidy) and the
    /// store (merchantSubsidy).
    /// </summary>
    public class CanDaoDiscout
    {
        /// <summary>
        /// 商家自己定义活动ID（新增）, 若旧字段的PID没有为空 新传值
        /// </summary>
        public string pid { set; get; }

        /// <summary>
        /// No documentation is given for this field. It is bound as a string as it stands.
        /// </summary>
        public string type { set; get; }

        /// <summary>
        /// 活动类型 （已经作废）
        /// </summary>
        public string childType { set; get; }

        /// <summary>
        /// 第三方活动ID
        /// </summary>
        public string thirdId { set; get; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string title { set; get; }
        
        /// <summary>
        /// 活动简介
        /// </summary>
        public string content { set; get; }

        /// <summary>
        /// 活动简介英文
        /// </summary>
        public string contentEng { set; get; }

        /// <summary>
        /// 减价金额
        /// </summary>
        public decimal price { set; get; }

        /// <summary>
        /// 第三方分担金额
        /// </summary>
        public decimal thirdSubsidy { set; get; }

        /// <summary>
        /// 本店分担金额
        /// </summary>
        public decimal merchantSubsidy { set; get; }

    }

    /// <summary>
    /// 菜
    /// </summary>
    public class CanDaoProduct
    {
        /// <summary>
        /// 商家自己定义菜品Id，新增字段
        /// </summary>
        public string pid { set; get; }

        /// <summary>
        /// 第三方菜品Id
        /// </summary>
        public string extId { get; set; }

        /// <summary>
        /// 第三方菜品名
        /// </summary>
        public string extName { set; get; }

        /// <summary>
        /// 绑定级别1-菜品级绑定 2-菜品规格级绑定
        /// </summary>
        public string extMappingType { set; get; }

        /// <summary>
        /// 菜品分类ID
        /// </summary>
        public string typeId { get; set; }

        /// <summary>
        /// 菜品单价
        /// </summary>
        public decimal price { set; get; }

        /// <summary>
        /// 菜名
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 菜的英文
        /// </summary>
        public string nameEn { set; get; }

        /// <summary>
        /// 菜品备注
        /// </summary>
        public string aliasName { set; get; }
        
        /// <summary>
        /// A decimal weight. Its unit is given by weightDimension.
        /// </summary>
        public decimal weight { set; get; }
        
        /// <summary>
        /// 重量单位，份数/磅/斤
        /// </summary>
        public string weightDimension { set; get; }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal totalPrice { set; get; }

        /// <summary>
        /// 实时价格
        /// </summary>
        public decimal realTimePrice { get; set; }

        /// <summary>
        /// 实时总价
        /// </summary>
        public decimal realTimeTotalPrice { get; set; }
        /// <summary>
        /// 份数
        /// </summary>
        public decimal num { get; set; }

        /// <summary>
        /// 是否有定制属性，0-无 1-有
        /// </summary>
        public string editType { get; set; }

        /// <summary>
        /// 餐盒费
        /// </summary>
        public decimal mealFee { get; set; }

        /// <summary>
        /// 果盒费件别
        /// </summary>
        public decimal mealFeeMode { get; set; }

        /// <summary>
        /// 果盒费单价 0代表菜品没有订果盒费
        /// </summary>
        public decimal mulMealFee { get; set; }

        /// <summary>
        /// 份数（新增）
        /// </summary>
        public decimal part { set; get; }

        /// <summary>
        /// 餐盒，费用分摊（新增）
        /// </summary>
        public decimal totalMealFee { get; set; }


        /// <summary>
        /// 绑定级别
        /// </summary>
        public bool thirdAssemble { get; set; }



        /// <summary>
        /// 商家承担的赠送（新增字段）
        /// </summary>
        public decimal ownCommission { get; set; }


        #region 是否菜品可组合组件，可添加被对应子集菜品
        /// <summary>
        /// 是否在主菜区域
        /// </summary>
        public bool isInMainFoodAreas { get; set; }

        /// <summary>
        /// 是否可组合菜-可加菜
        /// </summary>
        public bool isInExtFoodArea { get; set; }

        /// <summary>
        /// 组合加菜－A
        /// </summary>
        public bool isGroupAItem { get; set; }

        /// <summary>
        /// 组合加菜－B
        /// </summary>
        public bool isGroupBItem { get; set; }

        /// <summary>
        /// 组合加菜－C
        /// </summary>
        public bool isGroupCItem { get; set; }

        /// <summary>
        /// 组合加菜－D
        /// </summary>
        public bool isGroupDItem { get; set; }
        #endregion


        /// <summary>
        /// 菜品标签
        /// </summary>
        public List<CanDaoProductTag> productTags {set;get;}
        /// <summary>
        /// Flat tag fields beside the productTags list. The two are bound separately and nothing
        /// here keeps them in step.
        /// </summary>
        public string tagUid { get; set; }
        public string tagName { get; set; }

        /// <summary>
        /// 果盒条码
        /// </summary>
        public string bagNo { get; set; }
        
        /// <summary>
        /// 可选菜
        /// </summary>
        public List<CanDaoListRequirements> listRequirements { set; get; }

        /// <summary>
        /// 多选属性
        /// </summary>
        public List<CanDaoProperty> propertys { set; get; }

        /// <summary>
        /// 规格
        /// </summary>
        public List<Sku> skus { set; get; }

        /// <summary>
        /// 盒子数（外卖订制盒子数量非零时有该字段）
        /// </summary>
        public decimal boxNum { get; set; }

        /// <summary>
        /// 盒子费用
        /// </summary>
        public decimal boxPrice { get; set; }
    }

    /// <summary>
    /// Price is a string here, unlike the decimal prices elsewhere, so it binds whatever text the
    /// payload sends.
    /// </summary>
    public class Sku
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string price { get; set; }
    }

    /// <summary>
    /// 菜品标签
    /// </summary>
    public class CanDaoProductTag
    {
        /// <summary>
        /// 标签Id
        /// </summary>
        public string tagUid { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string tagName { get; set; }
    }

    /// <summary>
    /// One optional add-on choice for a dish. index is its position among the product's
    /// requirements.
    /// </summary>
    public class CanDaoListRequirements
    {
        public int index { get; set; }
        /// <summary>
        /// 当前询问要加的菜数量
        /// </summary>
        public decimal num { get; set; }
        /// <summary>
        /// 0标准菜  1定制菜
        /// </summary>
        public string editType { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 菜品英文
        /// </summary>
        public string nameEn { get; set; }
        /// <summary>
        /// 加菜的多级属性
        /// </summary>
        public List<CanDaoProperty> propertys { get; set; }
    }


    /// <summary>
    /// 加菜多种属性选择
    /// </summary>
    public class CanDaoProperty
    {
        /// <summary>
        /// 组合加菜名 (规格)
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 组合属性Id
        /// </summary>
        public string propertyId { get; set; }
        /// <summary>
        /// 属性选项Id
        /// </summary>
        public string subPropertyId { get; set; }
        /// <summary>
        /// No documentation is given for this field. It is bound as a string as it stands.
        /// </summary>
        public string name { get; set; }
    }


    /// <summary>
    /// 组合加菜
    /// </summary>
    public class CanDaoItem
    {
        #region listRequirements节点的数据

        /// <summary>
        /// 下标
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public string nameEn { get; set; }

        /// <summary>
        /// 加菜价（看菜设置的有附加信息的价格可能会是负的）
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 重量（新增）
        /// </summary>
        public decimal weight { get; set; }

        /// <summary>
        /// 实时菜价
        /// </summary>
        public decimal realTimePrice { get; set; }

        /// <summary>
        /// 菜是否有定制（false 标准菜，true定制菜）
        /// </summary>
        public bool isStandardType { get; set; }

        /// <summary>
        /// 0标准菜 1定制菜
        /// </summary>
        public string editType { get; set; }

        /// <summary>
        /// The platform mappings for this add-on item. The list is null unless it is set.
        /// </summary>
        public List<CanDaoItemProduct> itemProduct { get; set; }
        #endregion
    }

    /// <summary>
    /// 可选加菜对应的平台信息
    /// </summary>
    public class CanDaoItemProduct
    {
        /// <summary>
        /// 第三方菜品Id
        /// </summary>
        public string extId { get; set; }
        /// <summary>
        /// 第三方菜品名
        /// </summary>
        public string extName { get; set; }
        /// <summary>
        /// 绑定类型
        /// 1 菜品级绑定
        /// 2 菜品规格级绑定
        /// </summary>
        public string extMappingType { get; set; }
    }

    /// <summary>
    /// 餐道数据-叫号数据钩子
    /// </summary>
    [Serializable]
    public class CanPaiHaoModel
    {
        /// <summary>
        /// A new queue entry starts as not called ("0").
        /// </summary>
        public CanPaiHaoModel()
        {
            this.PhState = "0";
        }
        public string TableNo { get; set; }

        public string TableName { get; set; }

        public int Person { get; set; }

        public bool IsWMAdditionalSelected { get; set; }

        public bool IsKitchenPrint { get; set; }

        public string TogoOperID { get; set; }

        /// <summary>
        /// 排号状态：0-未叫号，1-已叫号
        /// </summary>
        public string PhState { get; set; }
    }
}
