using System.Collections.Generic;
using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 商品套餐明细项模型
    /// </summary>
    public class DishSuitItemModel
    {
        /// <summary>
        /// 规则描述名
        /// </summary>
        public string SuitItem { get; set; }

        /// <summary>
        /// 规则编号
        /// </summary>
        public string SuitNo { get; set; }

        /// <summary>
        /// 名字
        /// </summary>
        [JsonProperty("name")]
        public string SuitItemName { get; set; }

        /// <summary>
        /// 可换菜数量
        /// </summary>
        public decimal Num { get; set; }

        /// <summary>
        /// 最小可换数量
        /// </summary>
        public decimal MinNum { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowId { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 规格描述
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 加价
        /// </summary>
        public decimal PriceAdd { get; set; }

        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 选择标志
        /// </summary>
        [JsonProperty("choosed")]
        public bool Choosed { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("count")]
        public int ChooseCount { get; set; }

        /// <summary>
        /// Read from and written to JSON under the "oprice" key, whatever the member name.
        /// </summary>
        [JsonProperty("oprice")]
        public decimal OPirce { get; set; }

        /// <summary>
        /// These members use their own names as JSON keys, as they have no JsonProperty attribute.
        /// </summary>
        public string pic { get; set; }
        public string desc { get; set; }
        public int num_packnum { get; set; }
        public decimal num_packprice { get; set; }
        /// <summary>
        /// 菜品行为
        /// </summary>
        public List<DishBehavior> Behaviors { get; set; }

    }
}
