using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Flavour or preparation choice attached to a sale line.
    /// </summary>
    public class SaleFlavor
    {
        /// <summary>
        /// ID
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 表头ID
        /// </summary>
        public string HexId { get; set; }

        /// <summary>
        /// 口味做法名称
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
        /// 口味数量
        /// </summary>
        public decimal Qty { get; set; } = 1;

        /// <summary>
        /// 是否等于当前销售明细的商品数量
        /// </summary>
        public bool IsItemNumEqual { get; set; }
    }
}
