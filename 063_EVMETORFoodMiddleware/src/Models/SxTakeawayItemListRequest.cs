/*
 * Defines a paged item-list request and the nested response it is read into. The request names a
 * channel and PoiId and asks for one Page of Limit entries. The response wraps a code, a message
 * and a list of items; each item holds its SKUs in skulist, and each SKU holds its attribute
 * entries in skuAttrlist.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models
{
    public class SxTakeawayItemListRequest
    {
        /*POI的APPPOIcode*/
        public string channel { get; set; }
        
        /*POI的ID*/
        public Int64 PoiId { get; set; }
        
        /*页码*/
        public int Page { get; set; }
        
        /*数量*/
        public int Limit { get; set; }
        
        /*1-查询sku单品信息；0-查询take away菜品，包括单品和套餐（加菜（拼菜）查菜品信息时需要传0）*/
        public string isall { get; set; }
    }

    public class SxTakeawayItemListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<SxTakeawayItemInfoList> data { get; set; }
    }

    /// <summary>
    /// Item prices and box values are decimals here, while the matching SkuData fields are strings,
    /// so SKU amounts need parsing before arithmetic.
    /// </summary>
    public class SxTakeawayItemInfoList
    {
        public string app_food_code { get; set; }
        public string epoiId { get; set; }
        public decimal box_num { get; set; }
        public decimal box_price { get; set; }
        public decimal category_id { get; set; }
        public string category_name { get; set; }
        public long ctime { get; set; }
        public string description { get; set; }
        public string high_light { get; set; }
        public int is_not_single { get; set; }
        public int is_sold_out { get; set; }
        public int min_order_count { get; set; }
        public decimal monthSaled { get; set; }
        public long mt_spu_id { get; set; }
        public long mt_tag_id { get; set; }
        public string name { get; set; }
        public bool onlySellInCombo { get; set; }
        public long origin_spu_id { get; set; }
        public string picture { get; set; }
        public string pictures { get; set; }
        public decimal price { get; set; }
        public int sequence { get; set; }
        /// <summary>
        /// skus holds text next to the typed skulist list; this class does not link the two.
        /// </summary>
        public string skus { get; set; }
        public List<SkuData> skulist { get; set; }
        public int speciality { get; set; }
        /// <summary>
        /// spuAttr is an untyped object, so its shape is left to whatever deserializes into it.
        /// </summary>
        public object spuAttr { get; set; }
        public string tag_name { get; set; }
        public string unit { get; set; }
        public long utime { get; set; }
        public long videoId { get; set; }
        public string videoUrl { get; set; }
        public string custom_sku_id { get; set; }
        /// <summary>
        /// spuid is nullable, so a missing id stays null rather than 0.
        /// </summary>
        public long? spuid { get; set; }

        public string saleAttrValueName { get; set; }
        public string upc { get; set; }

        public string shop_sku_id { get; set; }
        public string itemType { get; set; }

    }

    public class SkuData
    {
        public AvailableTime available_times { get; set; }
        public string sku_id { get; set; }
        public string spec { get; set; }
        /// <summary>
        /// stock, prices and ladder values are strings; weight and sku_sequence are the only int
        /// fields.
        /// </summary>
        public string stock { get; set; }
        public string upc { get; set; }
        public string ladder_num { get; set; }
        public string ladder_price { get; set; }
        public string location_code { get; set; }
        public string box_num { get; set; }
        public string box_price { get; set; }
        public string price { get; set; }
        public string mt_sku_id { get; set; }
        public string origin_sku_id { get; set; }
        public string weight_unit { get; set; }
        public int weight { get; set; }
        public int sku_sequence { get; set; }
        public string skuAttr { get; set; }
        public List<SubSkuData> skuAttrlist { get; set; }
    }

    /// <summary>
    /// One attribute of a SKU, with a numeric no and string name, skuId and value.
    /// </summary>
    public class SubSkuData
    {
        public string name { get; set; }
        public long no { get; set; }
        public string skuId { get; set; }
        public string value { get; set; }
    }
}
