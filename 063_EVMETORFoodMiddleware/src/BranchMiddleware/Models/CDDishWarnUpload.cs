/*
 * Describes the JSON body of a stock-warning upload: a store and sub-store, the delivery channels
 * it applies to, and the products with their per-spec SKUs. Each product and SKU carries sold-out
 * and stock values. Every property is written under the camel-case name in its JsonProperty
 * attribute, so the attribute string, not the C# name, fixes the wire format. No constructor here
 * creates the lists, so they stay null until a caller assigns them.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the <see cref="CDDishWarnUpload" />.
    /// </summary>
    public class CDDishWarnUpload
    {
        public CDDishWarnUpload()
        {
            // A payload built without setting Type is sent with type 1.
            this.Type = 1;
        }
        /// <summary>
        /// 1，切换，0多个
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        /// <summary>
        /// 餐厅ID
        /// </summary>
        [JsonProperty("storeId")]
        public string StoreId { get; set; }

        /// <summary>
        /// 二级餐厅ID
        /// </summary>
        [JsonProperty("subStoreId")]
        public string SubStoreId { get; set; }

        /// <summary>
        /// 配送渠道ID列表
        /// </summary>
        [JsonProperty("channelList")]
        public List<ChannelModel> ChannelList { get; set; }


        /// <summary>
        /// Each entry is one product whose warning state is sent, and each may carry its own SKU
        /// list.
        /// </summary>
        [JsonProperty("products")]
        public List<ProductWarnModel> Products { get; set; }

     
    }
    /// <summary>
    /// One delivery channel in ChannelList, sent as the strings fromType and fromTypeName.
    /// </summary>
    public class ChannelModel
    {
        [JsonProperty("fromType")]
        public string FromType { get; set; }
        [JsonProperty("fromTypeName")]
        public string FromTypeName { get; set; }
    }
    /// <summary>
    /// Product-level stock and sold-out values sit beside the per-SKU values in Skus.
    /// </summary>
    public class ProductWarnModel
    {
        /// <summary>
        /// 商品pid
        /// </summary>
        [JsonProperty("pid")]
        public string Pid { get; set; }

        /// <summary>
        /// 二级餐厅商品pid
        /// </summary>
        [JsonProperty("subPid")]
        public string SubPid { get; set; }

        /// <summary>
        /// Per-specification entries of this product, each with its own stock and sold-out flag.
        /// </summary>
        [JsonProperty("skus")]
        public List<SkusWarn> Skus { get; set; }

        /// <summary>
        /// 是否售罄
        /// </summary>
        [JsonProperty("isSoldOut")]
        public bool IsSoldOut { get; set; }

        /// <summary>
        /// 是否上下线
        /// </summary>
        [JsonProperty("isOnline")]
        public bool IsOnline { get; set; }

        /// <summary>
        /// 限量库存 库存为0 会在上架时默认售罄
        /// </summary>
        [JsonProperty("stock")]
        public int Stock { get; set; }

        /// <summary>
        /// 单笔限量库存
        /// </summary>
        [JsonProperty("maxStock")]
        public int MaxStock { get; set; }
        /// <summary>
        /// 状态原因,用于查询时返回外卖平台
        /// </summary>
        [JsonProperty("reson")]
        public string Reson { get; set; }
    }

    /// <summary>
    /// One specification of a product, identified by skuId and subSkuId.
    /// </summary>
    public class SkusWarn
    {
        /// <summary>
        /// 商品规格id
        /// </summary>
        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        /// <summary>
        /// 二级商品规格id
        /// </summary>
        [JsonProperty("subSkuId")]
        public string SubSkuId { get; set; }

        /// <summary>
        /// 限量库存
        /// </summary>
        [JsonProperty("stock")]
        public int Stock { get; set; }

        /// <summary>
        /// 是否售罄
        /// </summary>
        [JsonProperty("isSoldOut")]
        public bool IsSoldOut { get; set; }
    }

}
