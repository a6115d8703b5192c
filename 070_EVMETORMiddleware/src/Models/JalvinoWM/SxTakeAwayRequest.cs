/*
 * Defines request shapes for mapping local dishes and SKUs to platform dishes and for batch stock
 * upload, plus a local record of uploaded stock. Mapping requests nest store, then dish, then SKU
 * lists. Stock requests nest store, then dish with its own stock, then SKU stocks.
 */
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.JalvinoWM
{
    /// <summary>
    /// 菜品和美团菜品映射关系请求类
    /// </summary>
    public class SxTakeAwayItemMappingRequest
    {
        public string channel { get; set; }
        public string wmshopid { get; set; }
        public long PoiId { get; set; }
        /// <summary>
        /// Lists are not initialized, so Mappings and the nested lists are null until assigned.
        /// </summary>
        public List<ItemMappingDetailDto> Mappings { get; set; }
    }

    public class ItemMappingDetailDto
    {
        /// <summary>
        /// One side of the pair is a long and the other a string, so a mapping cannot be built
        /// without a conversion.
        /// </summary>
        public long EItemId { get; set; }
        public string ItemId { get; set; }
        public List<ItemMappingDetailSkuDto> waiMaiDishSkuMappings { get; set; }
    }

    public class ItemMappingDetailSkuDto
    {
        public string eDishSkuCode { get; set; }
        public long dishSkuId { get; set; }
    }

    /// <summary>
    /// 菜品批量更新库存请求类
    /// </summary>
    public class SxTakeAwayUploadStockRequest
    {
        public string channel { get; set; }
        public long PoiId { get; set; }
        public List<SxTakeAwayUploadStockItemModel> food_data { get; set; }
    }

    public class SxTakeAwayUploadStockItemModel
    {
        public string custom_sku_id { get; set; } //菜品编号
        public List<SxTakeAwayUploadStockSKUModel> skus { get; set; } 
        /// <summary>
        /// A dish carries its own stock as well as per-SKU stock in skus; the class does not keep
        /// the two consistent.
        /// </summary>
        public int stock { get; set; }
    }

    public class SxTakeAwayUploadStockSKUModel
    {
        public string sku_spec_id { get; set; }
        public int stock { get; set; }
    }

    public class SxTakeAwayUploadStockItemsRecordModel
    {
        public string dishno { get; set; }
        public string online_dishno { get; set; }
        public string origin_spu_id { get; set; }
        /// <summary>
        /// Decimal here but int in the upload models; an explicit (int) cast truncates toward zero,
        /// so 3.9 becomes 3, and it throws OverflowException beyond the int range.
        /// </summary>
        public decimal stock { get; set; }  
    }
}
