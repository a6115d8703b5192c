using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 菜品类别
    /// </summary>
    public class PadDishTypeModel
    {
        /// <summary>
        /// DishType.No字段，手机端菜品没有类别，但是菜品列表JSON中还是要返回这个字段。
        /// 设为空字符串就行。
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 系列编码
        /// </summary>
        public string seriesno { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string seriesname { get; set; }
    }
}
