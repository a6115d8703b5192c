using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.BaiDuModel
{
    /// <summary>
    /// 订单用户信息
    /// </summary>
    public class BD_OrderUserModel
    {
        public string name { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
    }

    /// <summary>
    /// 订单菜品
    /// </summary>
    public class BD_ProductDishModel
    {
        public string baidu_product_id { get; set; }
        public string product_name { get; set; }
        public int product_price { get; set; }
        public int product_amount { get; set; }
        public List<BD_Attribute> product_attr { get; set; }
        public List<BD_Product_Features> product_features { get; set; }
    }

    /// <summary>
    /// 订单优惠
    /// </summary>
    public class BD_ProductDiscount
    {
        public string activity_id { get; set; }
        public string type { get; set; }
        public string desc { get; set; }
        public string fee { get; set; }
        public string baidu_rate { get; set; }
        public string shop_rate { get; set; }
    }

    /// <summary>
    /// 百度推送的订单(body):订单号与状态
    /// </summary>
    public class BDPushOrder
    {
        public string order_id { get; set; }
        public string status { get; set; }
    }
}
