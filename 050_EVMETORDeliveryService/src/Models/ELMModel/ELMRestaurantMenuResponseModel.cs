/*
 * Maps a restaurant's menu response in three levels: the outer model carries the status fields,
 * its data holds restaurant_menu, and each entry there is one category with its own list of foods.
 * Properties keep the snake_case JSON key names, so they bind by name without attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 门店菜谱和菜品查询 响应数据模型
    /// </summary>
    public class ELMRestaurantMenuResponseModel
    {
        /// <summary>
        /// An int here, whereas ELMResponseModel carries code as a string.
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// Typed rather than object, so the menu binds directly on deserialization.
        /// </summary>
        public ELMRestaurantMenuModel data { get; set; }
        public string message { get; set; }
        public string request_id { get; set; }
    }
    public class ELMRestaurantMenuModel
    {
        public List<ELMMenuSeriseModel> restaurant_menu { get; set; }
    }

    public class ELMMenuSeriseModel
    {
        public string category { get; set; }
        public int category_id { get; set; }
        public string description { get; set; }
        /// <summary>
        /// ELM_MenuFood is also the item type of ELMFoodsDetailModel.foods.
        /// </summary>
        public List<ELM_MenuFood> foods { get; set; }
        public bool is_activity { get; set; }
        /// <summary>
        /// An int flag, while is_activity above is a bool.
        /// </summary>
        public int must_new_user { get; set; }
        public int must_pay_online { get; set; }
    }

    public class ELM_MenuFood
    {
        public List<string> attributes { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// A list of strings here, whereas ELM_Food.num_ratings is an int array.
        /// </summary>
        public List<string> num_ratings { get; set; }
        public string description { get; set; }
        public string tp_food_id { get; set; }
        public string pinyin_name { get; set; }
        public decimal price { get; set; }
        public decimal rating { get; set; }
        public string rating_count { get; set; }
        public int restaurant_id { get; set; }
        public int sales { get; set; }
        /// <summary>
        /// Decimal here, whereas ELM_Food.stock is an int.
        /// </summary>
        public decimal stock { get; set; }
        public string tp_id { get; set; }
        public string tp_spec { get; set; }
        /// <summary>
        /// 必须在下载订单详情时用于配料比较
        /// </summary>
        public string spec { get; set; }
        /// <summary>
        /// 必须在下载订单详情时用于配料比较
        /// </summary>
        public string tp_dishname { get; set; }
        /// <summary>
        /// 必须在下载订单详情时用于配料比较
        /// </summary>
        public string food_id { get; set; }
        /// <summary>
        /// 必须在下载订单详情时用于配料比较
        /// </summary>
        public string food_name { get; set; }
    }
}
