using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// 销售备注实体
    /// </summary>
    public class SaleIngredient
    {
        /// <summary>
        /// Local key only; it is left out of the JSON sent to the server, which receives HexId
        /// instead.
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 表头ID
        /// </summary>
        public string HexId { get; set; }

        /// <summary>
        /// 备注名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 销售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 加料数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 是否等于当前销售明细的商品数量
        /// </summary>
        public bool IsItemNumEqual { get; set; }
    }
}
