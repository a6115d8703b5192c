using System;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// Name of one dish attribute, with the option values offered under it in details.
    /// </summary>
    public class ElemDishAttribute
    {
        /// <summary>
        /// Attribute name as received; nothing here checks it against the menu.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Option values for the attribute; null when the payload omits the list, so callers must
        /// check before iterating.
        /// </summary>
        public List<string> details { get; set; }
    }


    /// <summary>
    /// 饿百用户取消请求实体类
    /// </summary>
    public class ElemCancelOrder
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 订单状态 订单状态
        /// 
        ///  900:未处理
        /// 
        ///  910:挂起
        /// 
        ///  930:有效 
        /// 
        ///  940:无效 
        /// </summary>
        public string state { get; set; }


        /// <summary>
        /// 商户ID
        /// </summary>
        public string shopId { get; set; }


        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }

        /// <summary>
        /// 取消方角色
        /// 
        ///  1:消费者
        /// 
        ///  2:商户
        /// 
        ///  3:饿了么
        /// </summary>
        public int role { get; set; }
    }

    /// <summary>
    /// Refund notice for an order; it can be a whole-order or a partial refund, told apart by
    /// refundType.
    /// </summary>
    public class ElemRefundOrder
    {
        /// <summary>
        /// Starts refundType as an empty string so code that reads or compares it never meets null
        /// when the payload leaves it out.
        /// </summary>
        public ElemRefundOrder()
        {
            // An empty value means the payload gave no refund type; callers must not read it as
            // either refundAll or refundPart.
            refundType = "";
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 退款状态
        /// applied: 已申请 
        ///rejected:已拒绝 
        ///arbitrating:仲裁中 
        ///successful:退款成功
        ///failed:退款失败
        /// </summary>
        public string refundStatus { get; set; }


        /// <summary>
        /// 商户ID
        /// </summary>
        public string shopId { get; set; }


        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 退款原因
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// Kept next to refundStatus; the two are separate fields and neither is derived from the
        /// other.
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 退款类型，缺省值”全单退款”,如果是全单退款就放refundAll，如果是部分退就放refundPart
        /// </summary>
        public string refundType { get; set; }
        /// <summary>
        /// Refunded amount held as decimal so money sums keep exact cents with no floating-point
        /// drift.
        /// </summary>
        public decimal totalPrice { get; set; }
        /// <summary>
        /// 退货列表
        /// </summary>
        public List<ELemPartRefundGoods> goodsList { get; set; }
    }

    /// <summary>
    /// 订单优惠信息
    /// </summary>
    public class ElemOrderActivities
    {
        /// <summary>
        /// 订单优惠记录id, 表示第N+1次推送
        /// ，注意：处理推过来的优惠消息要做幂等，即满足： 1.	不重复，要根据这个id过滤
        /// </summary>
        public Int64 id { get; set; }
        /// <summary>
        /// 订单优惠信息
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 优惠category_id
        /// 
        /// 翻牌返现  = 1
        /// 超级返利  = 2
        /// 评价返利  = 3
        /// 推荐返利  = 4
        /// 活动补贴  = 5
        /// 新单奖励  = 6
        /// 满返红包  = 7
        /// 星选商品红包  = 11
        /// 品牌减免  = 12
        /// 单品品牌减免  = 13
        /// 满减优惠  = 101
        /// 满赠优惠  = 102
        /// 新单立减优惠  = 103
        /// 进店领红包优惠  = 104
        /// 单品优惠  = 105
        /// 赠送商品优惠  = 106
        /// 进店减优惠  = 107
        /// </summary>
        public int categoryId { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal amount { get; set; }
    }

    /// <summary>
    /// Holds one string per refund state; the property names match the refundStatus values used in
    /// the refund notice.
    /// </summary>
    public class ElemOrderRefundStatus
    {
        /// <summary>
        /// 设置订单为没有申请退款状态
        /// </summary>
        public string noRefund { get; set; }
        /// <summary>
        /// 设置订单为申请退款
        /// </summary>
        public string applied { get; set; }
        /// <summary>
        /// 设置订单已拒绝退款
        /// </summary>
        public string rejected { get; set; }
        /// <summary>
        /// 设置订单仲裁中
        /// </summary>
        public string arbitrating { get; set; }
        /// <summary>
        /// 设置订单为产生退款失败
        /// </summary>
        public string failed { get; set; }
        /// <summary>
        /// 设置订单为产生退款成功
        /// </summary>
        public string successful { get; set; }
    }

    /// <summary>
    /// Holds one string per order state; the property names are the state keys the platform uses.
    /// </summary>
    public class ElemOrderStatus
    {
        /// <summary>
        /// 设置订单为未处理状态
        /// </summary>
        public string pending { get; set; }
        /// <summary>
        /// 设置订单为挂起状态
        /// </summary>
        public string unprocessed { get; set; }
        /// <summary>
        /// 设置订单为退款中(有一个讨论的过程,（例如用户提出退款需要双方来讨论）)
        /// </summary>
        public string refunding { get; set; }
        /// <summary>
        /// 设置订单为有效
        /// </summary>
        public string valid { get; set; }
        /// <summary>
        /// 设置订单为无效
        /// </summary>
        public string invalid { get; set; }
        /// <summary>
        /// 设置订单为已结算（配送已完成）
        /// </summary>
        public string settled { get; set; }
    }

    /// <summary>
    /// A named group of goods, such as a flavour or drinks group, with its price type and its
    /// items.
    /// </summary>
    public class ElemGoodsGroup
    {
        /// <summary>
        ///分组名，如：“辣”，“饮料”
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 类型集
        /// </summary>
        public ElemGoodsType type { get; set; }
        /// <summary>
        /// 商品项
        /// </summary>
        public List<ElemGoodsItem> items { get; set; }
    }
    /// <summary>
    /// 商品规格
    /// </summary>
    public class ElemGoodSpecs
    {
        /// <summary>
        /// Spec label, such as a size.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Spec value, kept as text exactly as received.
        /// </summary>
        public string value { get; set; }
    }
    /// <summary>
    /// 商品属性
    /// </summary>
    public class ElemGoodAttributes
    {
        /// <summary>
        /// Attribute label.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Attribute value, kept as text exactly as received.
        /// </summary>
        public string value { get; set; }
    }

    /// <summary>
    /// Price-type tags for a goods line; each of the three may be set on its own.
    /// </summary>
    public class ElemGoodsType
    {
        /// <summary>
        /// 普通类型，支持的值有”原价”,”原价变[plus, minus]”,”超级红包”,”赞助商品”。plus和minus是必需的，分别表示“加价和减价”
        /// </summary>
        public string normal { get; set; }
        /// <summary>
        /// 额外类型，支持的值有”美团新人红包”,”白金会员免配送费”,”保温袋费”等，不做限制。
        /// </summary>
        public string extra { get; set; }
        /// <summary>
        /// 折扣类型，支持的值有“折扣”,”特价”,”满赠”等。
        /// </summary>
        public string discount { get; set; }
    }

    /// <summary>
    /// Opening hours as text in HH:mm:ss form; an all-day window is 00:00:00 to 23:59:59.
    /// </summary>
    public class Time
    {
        /// <summary>
        /// 开始营业的时间 示例值  00:00:00
        /// </summary>
        public string beginTime { get; set; }
        /// <summary>
        /// 结束营业的时间 示例值  23:59:59
        /// </summary>
        public string endTime { get; set; }
    }


    /// <summary>
    /// Error body returned when a platform call fails; code and message are left as the platform
    /// sends them.
    /// </summary>
    public class ElemError
    {
        /// <summary>
        /// 调用失败返回的错误代码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 调用失败返回的错误原因
        /// </summary>
        public string message { get; set; }
    }

    #region 下载饿百菜品[新]
    /// <summary>
    /// 饿百菜品相应模型
    /// </summary>
    public class ELMDishResponseModel
    {
        /// <summary>
        /// 返回码，200代表成功
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 菜品信息
        /// </summary>
        public ELMDishFoodResponseModel data { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 调试模式的唯一请求标识符
        /// </summary>
        public string request_id { get; set; }
    }

    /// <summary>
    /// 菜品相应模型
    /// </summary>
    public class ELMDishFoodResponseModel
    {
        /// <summary>
        /// 菜品信息
        /// </summary>
        public ELM_Food food { get; set; }
    }

    /// <summary>
    /// 菜品模型
    /// </summary>
    public class ELM_Food
    {
        /// <summary>
        /// 搭配价格
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 菜品id
        /// </summary>
        public string food_id { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string food_name { get; set; }

        /// <summary>
        /// 是否有活动  1 -是 0 默认false
        /// </summary>
        public string has_activity { get; set; }

        /// <summary>
        /// 菜品图片url
        /// </summary>
        public string image_url { get; set; }

        /// <summary>
        /// 是否星选菜品爆款
        /// </summary>
        public string is_featured { get; set; }

        /// <summary>
        /// 是否新菜品
        /// </summary>
        public string is_new { get; set; }

        /// <summary>
        /// 是否热销
        /// </summary>
        public string is_gum { get; set; }

        /// <summary>
        /// 菜品是否可配送
        /// </summary>
        public string is_spicy { get; set; }
        /// <summary>
        /// 是否是好吃
        /// </summary>
        public string is_valid { get; set; }

        /// <summary>
        /// 打分的档位数量
        /// </summary>
        public int[] num_ratings { get; set; }

        /// <summary>
        /// 菜品价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 月销量
        /// </summary>
        public int recent_popularity { get; set; }

        /// <summary>
        /// 好评率
        /// </summary>
        public decimal recent_rating { get; set; }

        /// <summary>
        /// 餐厅id
        /// </summary>
        public string restaurant_id { get; set; }
        /// <summary>
        /// 餐厅名称  长度2-24字
        /// </summary>
        public string restaurant_name { get; set; }

        /// <summary>
        /// 菜品库存
        /// </summary>
        public int stock { get; set; }

        /// <summary>
        ///菜品排序值（优先级，数值越小,排序越靠前）
        /// </summary>
        public int sort_order { get; set; }
    }

    /// <summary>
    /// 饿百菜品属性
    /// </summary>
    public class ELMLabel
    {
        /// <summary>
        /// 是否新菜品
        /// </summary>
        public int is_new { get; set; }
        /// <summary>
        /// 是否星选菜品
        /// </summary>
        public int is_featured { get; set; }
        /// <summary>
        /// 是否备货
        /// </summary>
        public int is_gum { get; set; }
        /// <summary>
        /// 菜品是否可配送
        /// </summary>
        public int is_spicy { get; set; }


    }

    #endregion

    #region 下载菜品详情
    /// <summary>
    /// 饿百菜品规格模型
    /// </summary>
    public class ELMDishSpec
    {
        /// <summary>
        /// 	菜品规格ID
        /// </summary>
        public string spec_id { get; set; }

        /// <summary>
        /// 菜品规格名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 系统级别唯一Code
        /// </summary>
        public string tp_food_id { get; set; }

        /// <summary>
        /// 设置库存
        /// </summary>
        public int max_stock { get; set; }

        /// <summary>
        /// 菜品规格库存
        /// </summary>
        public int stock { get; set; }

        /// <summary>
        /// 打包费
        /// </summary>
        public decimal package_fee { get; set; }

        /// <summary>
        ///  上下架标识  1 下架 0 上架
        /// </summary>
        public int on_shelf { get; set; }

    }
    #endregion

    #region 推送订单  echo []
    /// <summary>
    /// 推送饿百订单通知请求模型
    /// </summary>
    public class ELMOrderRequestModel
    {
        /// <summary>
        /// 消息状态：  new 新订单推送, 需响应消息 refund(1:发起退款, 3:撤销退款, 4:退款成功, 5:退款失败, 6:申请退款) change(2:订单配送状态变更) coso(11:用户取消) sett(9:订单完成结算) 需响应消息
        /// </summary>
        public string push_action { get; set; }
        /// <summary>
        /// 饿了么订单id
        /// </summary>
        public string eleme_order_ids { get; set; }

    }
    /// <summary>
    /// 需响应消息订单详情请求模型
    /// </summary>
    public class ELMDetailRequestModel
    {
        /// <summary>
        /// 返回码 200表示成功
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 订单信息
        /// </summary>
        public ELMOrderDetailModel data { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 调试模式的唯一请求标识符
        /// </summary>
        public string request_id { get; set; }
    }
    /// <summary>
    /// 订单详情模型
    /// </summary>
    public class ELMOrderDetailModel
    {
        /// <summary>
        /// 配送地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        public string created_at { get; set; }
        /// <summary>
        /// 订单完成时间
        /// </summary>
        public string active_at { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal deliver_fee { get; set; }

        /// <summary>
        /// 期望送达时间
        /// </summary>
        public string deliver_time { get; set; }

        /// <summary>
        /// 配送状态  0：创建订单(未指定配送时间订单)    1：配送中（已发单）   2：已送达   6：未妥投  18：预约配送的订单的预发单
        /// </summary>
        public int deliver_status { get; set; }
        /// <summary>
        /// 订单描述，订单备注
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 订单详细 包括商品总类餐盒费优惠信息活动信息
        /// </summary>
        public ELMDetail detail { get; set; }

        /// <summary>
        /// 发票情况
        /// </summary>
        public string invoice { get; set; }
        /// <summary>
        /// 是否预约订单
        /// </summary>
        public bool is_book { get; set; }
        /// <summary>
        /// 是否在线支付
        /// </summary>
        public bool is_online_paid { get; set; }
        /// <summary>
        /// 饿了么订单ID
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string[] phone_list { get; set; }
        /// <summary>
        /// 餐厅id
        /// </summary>
        public int restaurant_id { get; set; }

        /// <summary>
        /// 门店自定义的ID，用于菜品ID。商户需要配置像一对一的关系，即是一的关系
        /// </summary>
        public int inner_id { get; set; }

        /// <summary>
        /// 门店名字
        /// </summary>
        public string restaurant_name { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public int restaurant_number { get; set; }
        /// <summary>
        /// 订单状态码 -1:其他无效状态，有为pending的情况存在 0:未处理 1:挂起 2:有效 3:无效
        /// </summary>
        public int status_code { get; set; }

        /// <summary>
        /// 退款状态码 0: 没有申请退款 1: 用户申请退款 2: 退款已驳回（商家拒绝用户退款） 3: 退款仲裁中（商家拒绝后，用户不接受裁决） 4: 退款失败 5: 退款成功
        /// </summary>
        public int refund_code { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public int user_id { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string user_name { get; set; }
        /// <summary>
        /// 优惠后金额：指当前订单中用户实际支付的金额，是一个最终价格是用户要支付的（该金额即为实际价格，必为0.01元的整数倍，不存在小数点）
        /// </summary>
        public decimal total_price { get; set; }
        /// <summary>
        /// 优惠前金额：仅菜品的总价格，不含活动及配送费（即配送费、菜品单价、菜品数量的积和餐盒费）
        /// </summary>
        public decimal original_price { get; set; }
        /// <summary>
        /// 收货人名称
        /// </summary>
        public string consignee { get; set; }
        /// <summary>
        /// 配送地址的地理位置
        /// </summary>
        public string delivery_geo { get; set; }
        /// <summary>
        /// 配送地址的地理位置的地址库地址
        /// </summary>
        public string delivery_poi_address { get; set; }
        /// <summary>
        /// 是否开发票： 1，0
        /// </summary>
        public int invoiced { get; set; }
        /// <summary>
        /// 商户应得金额  income = 总价-服务费-配送费+运营服务费-活动
        /// </summary>
        public decimal income { get; set; }
        /// <summary>
        /// 服务费费率
        /// </summary>
        public decimal service_rate { get; set; }
        /// <summary>
        /// 服务费(饿了么帮商家扣除的服务费。)
        /// </summary>
        public decimal service_fee { get; set; }
        /// <summary>
        /// 推广费(商户承担的运营服务费（payment下的activity和delivery_fee_activity）。) 活动总优惠
        /// </summary>
        public decimal hongbao { get; set; }
        /// <summary>
        /// 打包费
        /// </summary>
        public decimal package_fee { get; set; }

        /// <summary>
        /// 本单活动总额  平台代理服务费
        /// </summary>
        public decimal activity_total { get; set; }
        /// <summary>
        /// 门店活动承担金额
        /// </summary>
        public decimal restaurant_part { get; set; }
        /// <summary>
        /// 饿了么活动承担金额
        /// </summary>
        public decimal eleme_part { get; set; }

        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal shipping_fee { get; set; }
    }

    /// <summary>
    /// 订单菜品详情模型
    /// </summary>
    public class ELMDetail
    {
        /// <summary>
        /// 菜品数组
        /// </summary>
        public List<List<Group>> group { get; set; }
        /// <summary>
        /// 餐厅活动或者满减的优惠种类
        /// </summary>
        public List<ELMExtras> extra { get; set; }
        /// <summary>
        /// 用户自己配送的额外的优惠
        /// </summary>
        public object abandoned_extra { get; set; }
    }
    /// <summary>
    /// 订单菜品模型 餐厅活动或者满减的优惠种类
    /// </summary>
    public class Group
    {
        /// <summary>
        /// 餐厅1对1菜品分类ID
        /// </summary>
        public int category_id { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 菜品单价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public string[] garnish { get; set; }
        /// <summary>
        /// 菜品id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public int quantity { get; set; }
        /// <summary>
        /// 菜品根据商户关系定义的ID
        /// </summary>
        public string tp_food_id { get; set; }
        /// <summary>
        ///菜品规格
        /// </summary>
        public string[] specs { get; set; }
        /// <summary>
        ///菜品折扣
        /// </summary>
        public decimal food_discount { get; set; }
        /// <summary>
        ///特殊属性（如折扣菜，适用多个活动），通过“,”分隔
        /// </summary>
        public string food_property { get; set; }
    }
    #endregion
}
