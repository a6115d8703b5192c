using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.BaiDuModel
{
    /// <summary>
    /// 取消订单请求模型
    /// </summary>
    public class BD_CancelOrderModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 说明本次操作发起方：
        /// shop：门店
        /// baidu：百度
        /// 配送方：达达/顺丰（除本接口其它文档中提及的任意角色）
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 取消原因
        /// </summary>
        public string reason { get; set; }
    }
    /// <summary>
    /// 确认订单请求模型
    /// </summary>
    public class BD_ConfirmOrderModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_id { get; set; }
    }

    /// <summary>
    /// Wraps the confirm model under an order key to match the nesting of the pushed body.
    /// </summary>
    public class BD_PushOrder
    {
       /// <summary>
       /// Only order_id is read from the pushed order.
       /// </summary>
       public BD_ConfirmOrderModel order { get; set; }
    }

    /// <summary>
    /// 拉取订单请求模型
    /// </summary>
    public class BD_PushOrderModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string source_order_id { get; set; }
    }
    /// <summary>
    /// Full order push: source, order, customer, shop, products and discounts together.
    /// </summary>
    public class BD_OrderTitleModel
    {
        /// <summary>
        /// 订单来源
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 订单模型
        /// </summary>
        public BD_OrderDetailModel order { get; set; }

        /// <summary>
        /// Customer who placed the order.
        /// </summary>
        public BD_OrderUserModel user { get; set; }

        /// <summary>
        /// 门店模型
        /// </summary>
        public BD_Shop shop { get; set; }
        /// <summary>
        /// 菜品模型
        /// </summary>
        public List<List<BD_ProductDishModel>> products { get; set; }

        /// <summary>
        /// 优惠模型
        /// </summary>
        public List<BD_ProductDiscount> discount { get; set; }
    }
    /// <summary>
    /// 订单信息模型
    /// </summary>
    public class BD_OrderDetailModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 是否立即送出
        /// </summary>
        public string send_immediately { get; set; }
        /// <summary>
        /// 第三方订单唯一编号
        /// </summary>
        public long order_index { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 支付方式 默认0
        /// </summary>
        public int expect_time_mode { get; set; }
        /// <summary>
        /// 预计送出时间  非必提供，立即送出的订单一般传空字符串
        /// </summary>
        public string send_time { get; set; }
        /// <summary>
        /// 预计取货时间
        /// </summary>
        public string pickup_time { get; set; }
        /// <summary>
        /// 预计到店时间
        /// </summary>
        public string atshop_time { get; set; }
        /// <summary>
        /// 预计送达时间
        /// </summary>
        public string delivery_time { get; set; }
        /// <summary>
        /// 配送员电话
        /// </summary>
        public string delivery_phone { get; set; }
        /// <summary>
        /// 预计点单完成时间
        /// </summary>
        public string finished_time { get; set; }
        /// <summary>
        /// 确认时间
        /// </summary>
        public string confirm_time { get; set; }
        /// <summary>
        /// 分拥金额
        /// </summary>
        public string commission { get; set; }
        /// <summary>
        /// 取消时间
        /// </summary>
        public string cancel_time { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal send_fee { get; set; }
        /// <summary>
        /// 包裹费
        /// </summary>
        public decimal package_fee { get; set; }
        /// <summary>
        /// 优惠信息
        /// </summary>
        public decimal discount_fee { get; set; }
        /// <summary>
        /// 门店金额
        /// </summary>
        public decimal shop_fee { get; set; }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal total_fee { get; set; }
        /// <summary>
        /// 用户实际支付
        /// </summary>
        public decimal user_fee { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 发票
        /// </summary>
        public string need_invoice { get; set; }
        /// <summary>
        /// 发票税额
        /// </summary>
        public string taxer_id { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoice_title { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 配送方 达达
        /// </summary>
        public string delivery_party { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
    }

    /// <summary>
    /// 地址信息
    /// </summary>
    public class BD_UserCoord
    {

        /// <summary>
        /// 百度坐标系经度
        /// </summary>
        public string longitude { get; set; }


        /// <summary>
        /// 百度坐标系纬度
        /// </summary>
        public string latitude { get; set; }

    }

    /// <summary>
    /// 获取门店信息调用接口模型
    /// </summary>
    public class BD_Shop
    {
        /// <summary>
        /// 该订单所属第三方平台的门店唯一标识
        /// </summary>
        public string shop_id { get; set; }
        /// <summary>
        /// 百度分配的门店编号
        /// </summary>
        public string baidu_shop_id { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// 推送订单菜品详情
    /// </summary>
    public class BD_Product_Features
    {
        /// <summary>
        /// 选项名称
        /// </summary>
        public string option { get; set; }

        /// <summary>
        /// 	选项百度编号--当该规格是可选信息，必须提供该项，该编号是百度“规格校验”
        /// </summary>
        public string latitude { get; set; }

        /// <summary>
        /// Platform id of the selected feature option.
        /// </summary>
        public string baidu_feature_id { get; set; }
    }

    /// <summary>
    /// 菜品组合模型
    /// </summary>
    public class BD_ProductCombo
    {
        /// <summary>
        /// product集合的百度编号
        /// 注：需要先调用【菜品打包接口（请求角色：第三方服务商平台）】获取该编码
        /// </summary>
        public string baidu_product_id { get; set; }
        /// <summary>
        ///第三方平台菜品唯一标识
        /// </summary>
        public string product_id { get; set; }
        /// <summary>
        /// product集合的类型
        /// 必选分组：common_group
        /// 品质分组：bilateral_group
        /// 灵活搭配分组：flexible_group
        /// 固定搭配分组：fixed_group
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// product集合的商品数量
        /// </summary>
        public string product_amount { get; set; }
        /// <summary>
        /// 规格价格（客户单价，product_amount*product_price+package_fee）
        /// </summary>
        public string product_price { get; set; }
        /// <summary>
        /// 规格价格 （客户小计，product_amount*product_price）
        /// </summary>
        public decimal product_fee { get; set; }
        /// <summary>
        ///包裹费（单份）
        /// </summary>
        public decimal package_fee { get; set; }
        /// <summary>
        /// 包裹费（整份）
        /// </summary>
        public decimal package_price { get; set; }
        /// <summary>
        /// 包裹数量
        /// </summary>
        public decimal package_amount { get; set; }
        /// <summary>
        /// 规格订单总价
        /// </summary>
        public decimal total_fee { get; set; }
        /// <summary>
        /// 是否为定制价格。组合级别
        /// 0：动态计算
        /// 1 定制价格
        /// </summary>
        public decimal is_fixed_price { get; set; }
        /// <summary>
        /// product集合：product列表
        /// </summary>
        public List<BD_ProductCombo_Group> group { get; set; }
    }

   /// <summary>
   /// 菜品组
   /// </summary>
    public class BD_ProductCombo_Group
    {
        /// <summary>
        /// 菜式组名
        /// </summary>
        public string group_name { get; set; }

        /// <summary>
        /// 菜式组的百度编号
        /// 注：需要先调用【菜品打包接口（请求角色：第三方服务商平台）】获取该编码
        /// </summary>
        public string baidu_group_id { get; set; }
        /// <summary>
        /// product集合：菜式组
        /// </summary>
        public List<BD_ProductDishModel> product { get; set; }
    }
    /// <summary>
    /// 百度公共实体 下载菜单相应
    /// </summary>
    public class BD_CommonModel
    {
        /// <summary>
        /// Fills the fields as empty strings and version 3, so a request built without filling them
        /// serialises as "" rather than null.
        /// </summary>
        public BD_CommonModel()
        {
            // Int version 3, unlike the "2.0" string used by BD_CommonModel2.
            version = 3;
            // Empty here; the caller must set source before sending.
            source = "";
            // Empty here; the caller must set secret before sending.
            secret = "";
            // Empty string so the field is always present in the payload.
            encrypt = "";
            // Empty string so the field is always present in the payload.
            fields = "";
        }
        /// <summary>
        /// Command body, left untyped so any request shape can be sent.
        /// </summary>
        public object body { get; set; }
        /// <summary>
        /// Platform command name.
        /// </summary>
        public string cmd { get; set; }
        /// <summary>
        /// Encryption setting, empty by default.
        /// </summary>
        public string encrypt { get; set; }
        /// <summary>
        /// Field list, empty by default.
        /// </summary>
        public string fields { get; set; }
        /// <summary>
        /// App secret used in signing.
        /// </summary>
        public string secret { get; set; }
        /// <summary>
        /// App key for the request.
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// Per-request ticket.
        /// </summary>
        public string ticket { get; set; }
        /// <summary>
        /// Request time held as a number.
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// API version number.
        /// </summary>
        public int version { get; set; }
        /// <summary>
        /// Signature over the other fields; it must be worked out after every other field is set.
        /// </summary>
        public string sign { get; set; }
    }

    /// <summary>
    /// 百度公共实体 下载菜单请求 v2.0 版本
    /// </summary>
    public class BD_CommonModel2
    {
        /// <summary>
        /// Builds a 2.0 request: version and the other fields here are strings, and source comes
        /// from AppSetting.
        /// </summary>
        public BD_CommonModel2()
        {
            // String version, unlike the int 3 in the other envelopes.
            version = "2.0";
            // Read from AppSetting each time one is built.
            source = AppSetting.BD_Consumer_Key;
        }
        /// <summary>
        /// Untyped command body.
        /// </summary>
        public object body { get; set; }
        /// <summary>
        /// Platform command name.
        /// </summary>
        public string cmd { get; set; }
        /// <summary>
        /// Field list.
        /// </summary>
        public string fields { get; set; }
        /// <summary>
        /// App key for the request.
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// Per-request ticket.
        /// </summary>
        public string ticket { get; set; }
        /// <summary>
        /// Request time held as text in this version.
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// Version text.
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// Signature over the other fields; set it last.
        /// </summary>
        public string sign { get; set; }
    }

    /// <summary>
    /// 百度公共实体 除外卖外其他百度业务
    /// </summary>
    public class BD_CommonModel3
    {
        /// <summary>
        /// Version 3 envelope with source and secret read from AppSetting and blanks for encrypt
        /// and fields.
        /// </summary>
        public BD_CommonModel3()
        {
            // Int version 3.
            version = 3;
            // App key read from AppSetting.
            source = AppSetting.BD_Consumer_Key;
            // App secret read from AppSetting.
            secret = AppSetting.BD_Consumer_Secret;
            // Blank so the field is always present.
            encrypt = "";
            // Blank so the field is always present.
            fields = "";
        }
        /// <summary>
        /// Body is a string here, so it must already be serialised before it is set.
        /// </summary>
        public string body { get; set; }
        /// <summary>
        /// Platform command name.
        /// </summary>
        public string cmd { get; set; }
        /// <summary>
        /// Encryption setting.
        /// </summary>
        public string encrypt { get; set; }
        /// <summary>
        /// Field list.
        /// </summary>
        public string fields { get; set; }
        /// <summary>
        /// App secret used in signing.
        /// </summary>
        public string secret { get; set; }
        /// <summary>
        /// App key for the request.
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// Per-request ticket.
        /// </summary>
        public string ticket { get; set; }
        /// <summary>
        /// Request time held as a number.
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// API version number.
        /// </summary>
        public int version { get; set; }
        /// <summary>
        /// Signature over the other fields; set it last.
        /// </summary>
        public string sign { get; set; }
    }
    /// <summary>
    /// The field set without sign, with version and timestamp as strings.
    /// </summary>
    public class Sing
    {
        /// <summary>
        /// Command body, left untyped.
        /// </summary>
        public object body { get; set; }
        /// <summary>
        /// Platform command name.
        /// </summary>
        public string cmd { get; set; }
        /// <summary>
        /// App key for the request.
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// Per-request ticket.
        /// </summary>
        public string ticket { get; set; }
        /// <summary>
        /// Request time held as text.
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// Version text.
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// Field list.
        /// </summary>
        public string fields { get; set; }
    }

    /// <summary>
    /// 百度菜单下载实体类
    /// </summary>
    public class BD_Body<T>
    {
        /// <summary>
        /// Error number held as a string.
        /// </summary>
        public string errorno { get; set; }
        /// <summary>
        /// Error text returned with the reply.
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// A list of T; use BD_DishBody when the data is a single object.
        /// </summary>
        public List<T> data { get; set; }
    }

    /// <summary>
    /// Same reply as BD_Body but with data as one T instead of a list.
    /// </summary>
    public class BD_DishBody<T>
    {
        /// <summary>
        /// Error number held as a string.
        /// </summary>
        public string errorno { get; set; }
        /// <summary>
        /// Error text returned with the reply.
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// Single payload object of type T.
        /// </summary>
        public T data { get; set; }
    }



    /// <summary>
    /// One menu category with its products.
    /// </summary>
    public class BD_DishMenu
    {
        /// <summary>
        /// Category name and rank.
        /// </summary>
        public BD_Category category { get; set; }
        /// <summary>
        /// Products in the category; may be null or empty.
        /// </summary>
        public List<BD_Products> products { get; set; }
    }

    /// <summary>
    /// 百度菜单下载分类实体类
    /// </summary>
    public class BD_Category
    {
        /// <summary>
        /// Category name.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Rank is kept as text.
        /// </summary>
        public string rank { get; set; }
    }

    /// <summary>
    /// 百度菜单下载菜品实体
    /// </summary>
    public class BD_Products
    {
        /// <summary>
        /// Merchant dish id.
        /// </summary>
        public string dish_id { get; set; }
        /// <summary>
        /// Platform dish id.
        /// </summary>
        public string baidu_dish_id { get; set; }
        /// <summary>
        /// Merchant shop id.
        /// </summary>
        public string shop_id { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 菜品类型  0 单菜，1固定价格套餐，2非固定价格套餐
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// Barcode text.
        /// </summary>
        public string upc { get; set; }

        /// <summary>
        /// 菜品价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 菜品图片
        /// </summary>
        public string pic { get; set; }
        /// <summary>
        /// 菜品最少起做份数
        /// </summary>
        public int min_order_num { get; set; }
        /// <summary>
        /// Box count kept as a string here, while the upload model holds it as an int.
        /// </summary>
        public string package_box_num { get; set; }
        /// <summary>
        /// 菜品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// Stock kept as text.
        /// </summary>
        public string stock { get; set; }
    }

    /// <summary>
    /// 百度上传菜品请求模型
    /// </summary>
    public class BD_UploadDish
    {
        /// <summary>
        /// Merchant dish id.
        /// </summary>
        public string dish_id { get; set; }
        /// <summary>
        /// Merchant shop id.
        /// </summary>
        public string shop_id { get; set; }
        /// <summary>
        /// Platform shop id.
        /// </summary>
        public string baidu_shop_id { get; set; }
        /// <summary>
        /// Dish name.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Price as decimal to keep exact cents.
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// Picture reference.
        /// </summary>
        public string pic { get; set; }
        /// <summary>
        /// Minimum order count.
        /// </summary>
        public int min_order_num { get; set; }
        /// <summary>
        /// Package box count as an int.
        /// </summary>
        public int package_box_num { get; set; }
        /// <summary>
        /// Dish description.
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// Left untyped so either time shape can be sent.
        /// </summary>
        public object available_times { get; set; }
        /// <summary>
        /// Stock kept as text.
        /// </summary>
        public string stock { get; set; }
        /// <summary>
        /// Categories the dish belongs to.
        /// </summary>
        public List<BD_Category> category { get; set; }
        /// <summary>
        /// Spec options with their own price and stock.
        /// </summary>
        public List<Norms> norms { get; set; }
        /// <summary>
        /// Attribute options.
        /// </summary>
        public List<BD_Attribute> attr { get; set; }
    }

    /// <summary>
    /// 可用时间段
    /// </summary>
    public class AvailableTimes
    {
        /// <summary>
        /// Start of a time window, held as text.
        /// </summary>
        public string start { get; set; }
        /// <summary>
        /// End of a time window, held as text.
        /// </summary>
        public string end { get; set; }
    }

    /// <summary>
    /// Date window given as start and end strings.
    /// </summary>
    public class AvailableDate
    {
        /// <summary>
        /// Window start, held as text.
        /// </summary>
        public string start_time { get; set; }
        /// <summary>
        /// Window end, held as text.
        /// </summary>
        public string end_time { get; set; }
    }

    /// <summary>
    /// One spec option with its own price, id and stock, all held as strings.
    /// </summary>
    public class Norms
    {
        /// <summary>
        /// Spec value.
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// Price kept as text.
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// Merchant's own id for the spec.
        /// </summary>
        public string selfid { get; set; }
        /// <summary>
        /// Stock kept as text.
        /// </summary>
        public string stock { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public string is_select { get; set; }
    }

    /// <summary>
    /// 属性
    /// </summary>
    public class BD_Attribute
    {
        /// <summary>
        /// Attribute name.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Attribute value.
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// Selected flag kept as text.
        /// </summary>
        public string is_select { get; set; }
    }

    /// <summary>
    /// Reply body where errno is an int, unlike the string errorno in BD_Body.
    /// </summary>
    public class BDResponseBody
    {
        /// <summary>
        /// Error number as an int.
        /// </summary>
        public int errno { get; set; }
        /// <summary>
        /// Error text returned with the reply.
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// Untyped payload.
        /// </summary>
        public object data { get; set; }
    }

    /// <summary>
    /// Platform dish id with its spec names.
    /// </summary>
    public class BD_Dish
    {
        /// <summary>
        /// Platform dish id.
        /// </summary>
        public string baidu_dish_id { get; set; }
        /// <summary>
        /// Spec names for the dish.
        /// </summary>
        public List<BD_DishNorms> norms { get; set; }
    }

    /// <summary>
    /// Spec name and value joined in one string.
    /// </summary>
    public class BD_DishNorms
    {
        /// <summary>
        /// Name and value carried together in a single field.
        /// </summary>
        public string name_value { get; set; }
    }

    /// <summary>
    /// Reply with errno as a string and untyped data.
    /// </summary>
    public class BD_ResponseModel
    {
        /// <summary>
        /// Untyped payload.
        /// </summary>
        public  object data { get; set; }
        /// <summary>
        /// Error number held as a string.
        /// </summary>
        public string errno { get; set; }
        /// <summary>
        /// Error text returned with the reply.
        /// </summary>
        public string error { get; set; }
    }
}
