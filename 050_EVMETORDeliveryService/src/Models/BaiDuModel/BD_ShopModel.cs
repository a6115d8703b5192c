using System;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.BaiDuModel
{
    /// <summary>
    /// Payload shape for one shop on the Baidu platform. Property names stay lower-case with
    /// underscores, so a JSON serializer maps them by name without attributes.
    /// </summary>
    public class BD_ShopModel
    {
        /// <summary>
        /// 商家地址
        /// </summary>
         public string address { set; get; }  
        /// <summary>
        /// 预定时间
        /// </summary>
         public decimal book_ahead_time { set; get; }  
        /// <summary>
        ///  营业形式 1直营 2加盟 3其他
        /// </summary>
         public decimal business_form_id { set; get; }  
        /// <summary>
        ///  营业时间
        /// </summary>
        public List<BD_Shopbusiness_time> business_time { set; get; }
        /// <summary>
        ///  商户分类
        /// </summary>
        public List<BD_ShopCategorysModel> categorys { set; get; }
        /// <summary>
        /// 城市ID，不能小于 100000 如北京ID 110000
        /// </summary>
         public decimal city { set; get; }  
        /// <summary>
        /// 坐标系:bd09ll/gcj02ll
        /// </summary>
        public string coord_type { set; get; }
        /// <summary>
        /// 区Id ID 110000 
        /// </summary>
         public decimal county { set; get; }  
        /// <summary>
        ///  商户配送区域
        /// </summary>
        public List<BD_ShopDelivery_RegionModel> delivery_region { set; get; }
        /// <summary>
        /// 商家加密串
        /// </summary>
         public string encrypt { set; get; }  
        /// <summary>
        /// 是否支持开发票 0不支持 1支持
        /// </summary>
         public decimal invoice_support { set; get; }  
        /// <summary>
        /// 门店纬度，精确到小数点后6位
        /// </summary>
        public string latitude { set; get; }
        /// <summary>
        /// 门店经度，精确到小数点后6位
        /// </summary>
        public string longitude { set; get; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// 打包盒费
        /// </summary>
        public decimal package_box_price { set; get; }
        /// <summary>
        /// 手机或400电话，以此顺序查询商家绑定手机或400,用于骑手配送联系和上线确认用
        /// </summary>
        public string phone { set; get; }
        /// <summary>
        /// 省份ID
        /// </summary>
         public decimal province { set; get; }  
        /// <summary>
        /// 商户电话
        /// </summary>
         public string service_phone { set; get; }
        /// <summary>
        /// 门店CODE需要提交审核后才会落盘，建议用户做好异常处理。开放重复提交商户超时时间10s
        /// </summary>
         public string shop_code { set; get; }  
        /// <summary>
        /// 百度为商户分配的id
        /// </summary>
        public string shop_id { get; set; }
        /// <summary>
        /// 商户logo
        /// </summary>
         public string shop_logo { set; get; }  
        /// <summary>
        /// 供应商id 2017年8月10日起此参数必填
        /// </summary>
            public string supplier_id { get; set; }
    }
    /// <summary>
    /// One delivery zone of a shop. Fees and times are kept as strings, while min_order_price is a
    /// decimal.
    /// </summary>
    public class BD_ShopDelivery_RegionModel
    {
        /// <summary>
        /// 配送费
        /// </summary>
        public string delivery_fee { get; set; }
        /// <summary>
        /// 配送时间
        /// </summary>
        public string delivery_time { get; set; }
        /// <summary>
        /// 免费配送费门槛
        /// </summary>
        public string min_buy_free { get; set; }
        /// <summary>
        /// 起送金额,为正数
        /// </summary>
        public decimal min_order_price { get; set; }
        /// <summary>
        /// 区域名称：上级门店已经创建的区域名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 区域标识：小数点后6位，首数对折线 用J 隔开，且大数前小数后， 用\分隔
        /// </summary>
        public List<List<BD_Shopdelivery_region>> region { get; set; }
    }
    public class BD_ShopCategorysModel
    {
        /// <summary>
        /// 一级类目：百度分配的类型Id,可参考商户分类
        /// </summary>
        public decimal category1 { get; set; }
        /// <summary>
        /// 二级类目：百度分配的类型Id,可参考商户分类
        /// </summary>
        public decimal category2 { get; set; }
        /// <summary>
        /// 三级类目：百度分配的类型Id,可参考商户分类
        /// </summary>
        public decimal category3 { get; set; }
    }
    /// <summary>
    /// A single polygon vertex. Latitude and longitude are strings, so any range check has to parse
    /// them first.
    /// </summary>
    public class BD_Shopdelivery_region
    {
        /// <summary>
        /// 门店纬度，精度正负 90
        /// </summary>
        public string latitude { get; set; }
        /// <summary>
        /// 门店经度，精度正负 180
        /// </summary>
        public string longitude { get; set; }
    }
    public class BD_Shopbusiness_time
    {
        /// <summary>
        /// 结束时间,如 22:00,精度至少为整点
        /// </summary>
        public string end { get; set; }
        /// <summary>
        /// 开始时间,如9:00,精度至少为整点
        /// </summary>
        public string start { get; set; }
    }
    /// <summary>
    /// Status and sys_status are carried as raw strings, with no mapping to codes in this class.
    /// </summary>
    public class BD_ShopStatusModel
    {
        public string status { get; set; }
        public string sys_status { get; set; }
    }

    public class BD_ShopTypeModel
    {
        public string category_id { get; set; }
        public string level { get; set; }
    }

    /// <summary>
    /// Request body that names only the Baidu shop id, for calls about that shop's menu.
    /// </summary>
    public class BD_ShopMenu
    {
        public string baidu_shop_id { get; set; }
    }

    /// <summary>
    /// 菜品
    /// </summary>
    public class BD_ShopDish
    {
        /// <summary>
        /// 百度门店id
        /// </summary>
        public string baidu_shop_id { get; set; }
        /// <summary>
        /// 百度菜品 Id
        /// </summary>
        public string baidu_dish_id{get;set;}
    }

    /// <summary>
    /// The ids array is typed as System.Array, so element types are not checked, and the caller
    /// must keep each batch to 50 or fewer.
    /// </summary>
    public class BD_UpDishId
    {
        /// <summary>
        /// 百度门店id
        /// </summary>
        public string baidu_shop_id { get; set; }
        /// <summary>
        /// id 数组,每批次上限50
        /// </summary>
        public System.Array ids { get; set; }
    }

    /// <summary>
    /// Pairs the platform dish id with the supplier's own dish id.
    /// </summary>
    public class BD_UpDiSanDishId
    {
        /// <summary>
        /// 百度菜品 Id
        /// </summary>
        public string baidu_dish_id { get; set; }
        /// <summary>
        /// 供应商侧菜品id
        /// </summary>
        public string dish_id { get; set; }
    }
    /// <summary>
    /// The empty constructor does nothing beyond the implicit default constructor.
    /// </summary>
    public class BD_ShopDishOnline
    {
        /// <summary>
        /// 百度门店id
        /// </summary>
        public string baidu_shop_id { get; set; }
        /// <summary>
        /// 百度菜品 Id
        /// </summary>
        public string baidu_dish_id { get; set; }

        public BD_ShopDishOnline()
        {
        }
    }

    /// <summary>
    /// 提交门店资质
    /// </summary>
    public class BD_AptitudeUpload
    {
        /// <summary>
        /// 百度门店id
        /// </summary>
        public string baidu_shop_id { get; set; }
        /// <summary>
        /// 是否删除： 0是1否,删除指的是删除库中所有资质
        /// </summary>
        public string is_delete { get; set; }
        /// <summary>
        /// 具体资质内容
        /// </summary>
        public List<Aptitude> aptitude { get; set; }
    }
    /// <summary>
    /// One licence entry. Type 1, 2 or 3 selects which of the fields below apply.
    /// </summary>
    public class Aptitude
    {
        /// <summary>
        /// 资质类型： 1 食品流通许可证， 2 营业执照，3卫生许可证
        /// </summary>
            public int type { get; set; }
        /// <summary>
        /// 营业执照名字
        /// </summary>
        public string license_name { get; set; }
        /// <summary>
        /// 营业执照编号
        /// </summary>
        public string license_number { get; set; }
        /// <summary>
        /// 营业执照期限
        /// </summary>
        public string license_validdate { get; set; }
        /// <summary>
        /// 经营许可期限：如2018/06/10-2022/07/03
        /// </summary>
        public string permission_time { get; set; }
        /// <summary>
        /// 经营许可编号
        /// </summary>
        public string permission_number { get; set; }
        /// <summary>
        /// 图片数组
        /// </summary>
        public List<Photo> photos { get; set; }
    }
    /// <summary>
    /// Both URLs are plain strings, and neither is required to be set.
    /// </summary>
    public class Photo
    {
        /// <summary>
        /// 门头照，目前是图片链接
        /// </summary>
        public string photo_url { get; set; }
        /// <summary>
        /// 加水印后的图片
        /// </summary>
        public string waterprinter_url { get; set; }
    }
}
