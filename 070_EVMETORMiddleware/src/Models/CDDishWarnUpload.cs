using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models
{
    public class CDDishWarnUpload
    {
        public CDDishWarnUpload()
        {
            Type = 1;
        }

        /// <summary>
        /// type
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        /// <summary>
        /// 主门店编号
        /// </summary>
        [JsonProperty("storeId")]
        public string StoreId { get; set; }

        /// <summary>
        /// 分店编号
        /// </summary>
        [JsonProperty("subStoreId")]
        public string SubStoreId { get; set; }

        /// <summary>
        /// 渠道集合信息
        /// </summary>
        [JsonProperty("channelList")]
        public List<ChannelModel> ChannelList { get; set; }

        /// <summary>
        /// 菜品信息
        /// </summary>
        [JsonProperty("products")]
        public List<ProductWarnModel> Products { get; set; }
    }

    public class ChannelModel
    {
        /// <summary>
        /// 渠道类型
        /// </summary>
        [JsonProperty("fromType")]
        public string FromType { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        [JsonProperty("fromTypeName")]
        public string FromTypeName { get; set; }
    }

    public class ProductWarnModel
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        [JsonProperty("pid")]
        public string Pid { get; set; }

        /// <summary>
        /// 分店菜品编号
        /// </summary>
        [JsonProperty("subPid")]
        public string SubPid { get; set; }

        /// <summary>
        /// 规格信息
        /// </summary>
        [JsonProperty("skus")]
        public List<SkusWarn> Skus { get; set; }

        /// <summary>
        /// 菜品是否售罄
        /// </summary>
        [JsonProperty("isSoldOut")]
        public bool IsSoldOut { get; set; }

        /// <summary>
        /// 菜品是否上架
        /// </summary>
        [JsonProperty("isOnline")]
        public bool IsOnline { get; set; }

        /// <summary>
        /// 菜品剩余库存
        /// </summary>
        [JsonProperty("stock")]
        public int Stock { get; set; }

        /// <summary>
        /// 菜品最大库存
        /// </summary>    
        [JsonProperty("maxStock")]
        public int MaxStock { get; set; }

        /// <summary>
        /// 预警原因
        /// </summary>  
        [JsonProperty("reson")]
        public string Reson { get; set; }
    }

    public class SkusWarn
    {
        /// <summary>
        /// 规格编号
        /// </summary>
        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        /// <summary>
        /// 分店规格编号
        /// </summary>
        [JsonProperty("subSkuId")]
        public string SubSkuId { get; set; }

        /// <summary>
        /// 剩余库存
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
