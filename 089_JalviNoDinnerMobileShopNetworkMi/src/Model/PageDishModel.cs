using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    //页面菜品
    public class PageDishModel
    {
        /// <summary>
        /// 菜品启售时间
        /// </summary>
        [JsonProperty("salesStartTime")]
        public string SalesStartTime { get; set; }

        /// <summary>
        /// 菜品停售时间
        /// </summary>
        [JsonProperty("salesEndTime")]
        public string SalesEndTime { get; set; }

        /// <summary>
        /// DishType.No字段，手机端菜品没有类别，但是菜品列表JSON中还是要返回这个字段。
        /// 设为空字符串就行。
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// dishno
        /// </summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// 助记符
        /// </summary>
        [JsonProperty("piny")]
        public string piny { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        [JsonProperty("dspec")]
        public string DishSpec { get; set; }

        /// <summary>
        /// 菜品名称规格
        /// </summary>
        public string DishNameAndSpec
        {
            // Throws NullReferenceException when Name is null, because Trim is called on it
            // without a check. Whitespace-only DishSpec counts as no spec, so "Fish" with spec " "
            // gives "Fish".
            get
            {
                if (string.IsNullOrWhiteSpace(DishSpec))
                {
                    return this.Name.Trim();
                }
                else
                {
                    // Both parts are trimmed before joining, so Name "Fish " with spec " Large"
                    // gives "Fish(Large)".
                    return string.Format("{0}({1})", this.Name.Trim(), this.DishSpec.Trim());
                }
            }
        }

        /// <summary>
        /// 菜品编码规格
        /// </summary>
        public string DishNoAndSpec
        {
            // ID must be set or Trim throws. This is the key form used to tell specs of one dish
            // apart, e.g. "1001(Large)".
            get
            {
                if (string.IsNullOrWhiteSpace(DishSpec))
                {
                    return this.ID.Trim();
                }
                else
                {
                    // This matches the format of DishEatWaysModel.DishNoAndSpec, so keys built
                    // from either model compare equal.
                    return string.Format("{0}({1})", this.ID.Trim(), this.DishSpec.Trim());
                }
            }
        }

        /// <summary>
        /// 菜品类别编码，分页模式用到，PadDishType的ID
        /// </summary>
        [JsonProperty("typeNo")]
        public string TypeNo { get; set; }

        /// <summary>
        /// 菜品类别
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// 系列编码
        /// </summary>
        public string seriesno { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string seriesname { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        [JsonProperty("pic")]
        public string Pic { get; set; }

        /// <summary>
        /// 菜品描述
        /// </summary>
        [JsonProperty("desc")]
        public string Desc { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        [JsonProperty("propertyItemId")]
        public string PropertyItemId { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        [JsonProperty("oprice")]
        public decimal OldPrice { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        [JsonProperty("mprice")]
        public decimal MemberPrice { get; set; }

        /// <summary>
        /// 会员价2
        /// </summary>
        [JsonProperty("mprice2")]
        public decimal MemberPrice2 { get; set; }

        /// <summary>
        /// 会员价3
        /// </summary>
        [JsonProperty("mprice3")]
        public decimal MemberPrice3 { get; set; }

        /// <summary>
        /// 折扣参数
        /// </summary>
        [JsonProperty("disinfo")]
        public string DiscountInfo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("count")]
        public int Count { get; set; }

        /// <summary>
        /// 规格菜
        /// </summary>
        [JsonProperty("spec")]
        public List<SpecModel> Spec { get; set; }

        /// <summary>
        /// 行为做法
        /// </summary>
        [JsonProperty("behaviors")]
        public List<DishBehavior> Behaviors { get; set; }

        /// <summary>
        /// 做法备注
        /// </summary>
        [JsonProperty("behavior")]
        public string BehaviorMemo { get; set; }

        /// <summary>
        /// 是否显示删除，只有套菜子项可能为true
        /// </summary>
        [JsonProperty("showDelete")]
        public bool showDelete { get; set; }

        /// <summary>
        /// 是否套菜主菜
        /// </summary>
        [JsonProperty("suit")]
        public string IsSuit { get; set; }

        /// <summary>
        /// 是否半份菜
        /// </summary>
        [JsonProperty("half")]
        public string HalfFlag { get; set; }

        /// <summary>
        /// 促销方案
        /// </summary>
        [JsonProperty("promotions")]
        public List<DishPromotionModel> Promotions { get; set; }

        /// <summary>
        /// 显示促销方案
        /// </summary>
        [JsonProperty("showpromotions")]
        public bool ShowPromotions { get; set; }

        /// <summary>
        /// 是否默认菜品规格，精确沽清使用
        /// </summary>
        [JsonProperty("isdefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// 是否沽清
        /// 0，不沽清，1，已经沽清，2，即将沽清
        /// </summary>
        [JsonProperty("saleout")]
        public int SaleOut { get; set; }

        /// <summary>
        /// 精确沽清预警数量，规格菜或主菜的预警数量
        /// </summary>
        public decimal WarnCount { get; set; }

        /// <summary>
        /// 是否产生水饮费
        /// </summary>
        [JsonProperty("waterfee")]
        public string IsWaterFee { get; set; }

        /// <summary>
        /// 水饮费参数
        /// </summary>
        [JsonProperty("waterfeetype")]
        public string WaterFeeType { get; set; }

        /// <summary>
        /// 菜品类别，用来排序
        /// </summary>
        public int? TypeIntOrder { get; set; }

        /// <summary>
        /// 二级菜品类别，用来排序
        /// </summary>
        public int? TypeIntOrder2 { get; set; }

        /// <summary>
        /// 菜品排序
        /// </summary>
        public int? IntOrder { get; set; }

        /// <summary>
        /// 菜品当天已经点的份数
        /// </summary>
        [JsonProperty("salenum")]
        public int salenum { get; set; }

        /// <summary>
        /// 推荐菜，0或1，1为推荐
        /// </summary>
        [JsonProperty("dish_tj")]
        public bool dish_tj { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 是否产生超出送餐距离外加价
        /// </summary>
        [JsonProperty("deliverPirce")]
        public string IsDeliverPirce { get; set; }

        /// <summary>
        /// 是否必点菜
        /// </summary>
        [JsonProperty("dish_must")]
        public bool dish_must { get; set; }

        /// <summary>
        /// 包装份数小于
        /// </summary>
        public int num_packnum { get; set; }

        /// <summary>
        /// 包装单价
        /// </summary>
        public decimal num_packprice { get; set; }

        /// <summary>
        /// 附加费
        /// </summary>
        public decimal plus_price { get; set; }   

        /// <summary>
        /// 称重菜标记
        /// </summary>
        public string isweighing { get; set; }

        /// <summary>
        /// 时价菜标记
        /// </summary>
        public string isshijia { get; set; }

        /// <summary>
        /// 送秤重后是否可以输入数量
        /// </summary>
        public bool isInputCount { get; set; }

        /// <summary>
        /// 是否打单
        /// </summary>
        [JsonProperty("isdigit")]
        public string isdigit { get; set; }


        /// <summary>
        /// 附加说明
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// Not attributed, so it serializes under its own name memo_price_add.
        /// </summary>
        public string memo_price_add { get; set; }
        /// <summary>
        /// 就餐方式标记
        /// </summary>
        public string eat_way_flag { get; set; }
        /// <summary>
        /// 就餐方式
        /// </summary>
        public List<DishEatWaysModel> dish_eat_ways { get; set; }
    }

    /// <summary>
    /// Eat-in or take-away variant of a dish, with its own price and count. main_dish_id and
    /// main_dish_spec link it back to the dish it belongs to.
    /// </summary>
    public class DishEatWaysModel
    {
        public string id { get; set; }
        public string name { get; set; }
        public string spec { get; set; }
        public string unit { get; set; }
        public decimal price { get; set; }
        public decimal count { get; set; }
        public string main_dish_id { get; set; }
        public string main_dish_spec { get; set; }
        //标记
        public string eat_way_flag { get; set; }
        public bool choosed { get; set; }
        /// <summary>
        /// 菜品名称规格
        /// </summary>
        public string name_and_spec 
        {
            // Unlike the page model, name and spec are not trimmed here, and a null name with a
            // spec gives "(spec)".
            get
            {
                // A null name with no spec returns null, not an empty string.
                string sss = this.name;
                if (!String.IsNullOrWhiteSpace(this.spec))
                {
                    sss += String.Format("({0})", this.spec);
                }
                return sss;
            }
        }

        /// <summary>
        /// 菜品编码规格
        /// </summary>
        public string DishNoAndSpec
        {
            // Throws when id is null. Output has the same form as PageDishModel.DishNoAndSpec.
            get
            {
                if (string.IsNullOrWhiteSpace(spec))
                {
                    return this.id.Trim();
                }
                else
                {
                    return string.Format("{0}({1})", this.id.Trim(), this.spec.Trim());
                }
            }
        }
        /// <summary>
        /// 做法备注
        /// </summary>
        public List<DishBehavior> behaviors { get; set; }
    }

    #region 促销 

    /// <summary>
    /// Schedule and ownership fields (weekday flags, begin and end time, shop, dish, sheet) carry
    /// JsonIgnore, so clients only ever see the price and sub-dish part of a promotion.
    /// </summary>
    public class DishPromotionModel
    {

        /// <summary>
        /// 星期日
        /// </summary>
        [JsonIgnore]
        public string Sun { get; set; }
        /// <summary>
        /// 星期一
        /// </summary>
        [JsonIgnore]
        public string Mon { get; set; }
        /// <summary>
        /// 星期二
        /// </summary>
        [JsonIgnore]
        public string Tue { get; set; }
        /// <summary>
        /// 星期三
        /// </summary>
        [JsonIgnore]
        public string Wed { get; set; }
        /// <summary>
        /// 星期四
        /// </summary>
        [JsonIgnore]
        public string Thu { get; set; }
        /// <summary>
        /// 星期五
        /// </summary>
        [JsonIgnore]
        public string Fri { get; set; }
        /// <summary>
        /// 星期六
        /// </summary>
        [JsonIgnore]
        public string Sat { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        [JsonIgnore]
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        [JsonIgnore]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        [JsonIgnore]
        public string ShopNo { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        [JsonIgnore]
        public string DishNo { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        [JsonIgnore]
        public string SheetNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        [JsonProperty("spec")]
        public string Spec { get; set; }
        /// <summary>
        /// 加价
        /// </summary>
        [JsonProperty("priceadd")]
        public decimal PriceAdd { get; set; }
        /// <summary>
        /// 促销类型
        /// </summary>
        [JsonProperty("type")]
        public string PromotionType { get; set; }

        //需要促销菜品
        /// <summary>
        /// 需要促销菜品的菜品编号
        /// </summary>
        [JsonProperty("sdishno")]
        public string SubDishNo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string SubDishName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        [JsonProperty("sspec")]
        public string SubDishSpec { get; set; }
        /// <summary>
        /// 份数
        /// </summary>
        [JsonProperty("snum")]
        public decimal SubDishNum { get; set; }
        /// <summary>
        /// 选择促销时该标志位置为true
        /// </summary>
        [JsonProperty("choosed")]
        public bool Choose { get; set; }

        /// <summary>
        /// 此促销是否可用
        /// </summary>
        [JsonIgnore]
        public bool Available { get; set; }
        //新价格
        [JsonProperty("oprice")]
        public decimal OPrice { get; set; }

        //销售数量
        [JsonProperty("numbase")]
        public int NumBase { get; set; }
        /// <summary>
        /// No JsonProperty, so these serialize under their C# names, unlike the short keys used
        /// elsewhere in this class.
        /// </summary>
        public int num_packnum { get; set; }
        public decimal num_packprice { get; set; }
    }

    #endregion

    #region 规格

    /// <summary>
    /// One spec option of a dish. Its sale-out and warn count mirror the dish-level fields for
    /// exact stock tracking.
    /// </summary>
    public class SpecModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        [JsonProperty("oprice")]
        public decimal OldPrice { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("count")]
        public int Count { get; set; }

        /// <summary>
        /// 选择
        /// </summary>
        [JsonProperty("choosed")]
        public bool Choosed { get; set; }

        /// <summary>
        /// 做法备注
        /// </summary>
        [JsonProperty("behavior")]
        public string BehaviorMemo { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        [JsonProperty("mprice")]
        public decimal MPrice { get; set; }
        /// <summary>
        /// 是否默认规格菜
        /// </summary>
        [JsonProperty("isdefault")]
        public bool IsDefault { get; set; }
        /// <summary>
        /// 规格菜是否沽清
        /// </summary>
        [JsonProperty("saleout")]
        public int SaleOut { get; set; }

        /// <summary>
        /// 预警数量
        /// </summary>
        public decimal WarnCount { get; set; }
        /// <summary>
        /// 规格菜当天已经点的份数
        /// </summary>
        public int salenum { get; set; }

        /// <summary>
        /// 附加费
        /// </summary>
        public decimal plus_price { get; set; }

        #region 促销信息
        /// <summary>
        /// 折扣参数
        /// </summary>
        [JsonProperty("disinfo")]
        public string DiscountInfo { get; set; }
        /// <summary>
        /// 促销方案
        /// </summary>
        [JsonProperty("promotions")]
        public List<DishPromotionModel> Promotions { get; set; }

        #endregion
    }

    #endregion

    #region 做法

    /// <summary>
    /// DishNo is JsonIgnored, so a serialized behavior does not say which dish it belongs to. The
    /// owning list gives that context.
    /// </summary>
    public class DishBehavior
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        [JsonIgnore]
        public string DishNo { get; set; }

        /// <summary>
        /// 做法编号
        /// </summary>
        [JsonProperty("id")]
        public string BehaviorNo { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        [JsonProperty("name")]
        public string BehaviorName { get; set; }

        /// <summary>
        /// 数量标记，为0时显示精确数量选择框
        /// </summary>
        [JsonProperty("qtyflag")]
        public string QtyFlag { get; set; }

        /// <summary>
        /// 做法数量
        /// </summary>
        [JsonProperty("count")]
        public decimal Count { get; set; }

        /// <summary>
        /// 做法类型编号
        /// </summary>
        [JsonProperty("memotypeno")]
        public string BehaviorTypeNo { get; set; }

        /// <summary>
        /// 做法类型名称
        /// </summary>
        [JsonProperty("memotypename")]
        public string BehaviorTypeName { get; set; }

        /// <summary>
        /// 附加价
        /// </summary>
        [JsonProperty("price")]
        public decimal? AddPrice { get; set; }

        /// <summary>
        /// 是否选择
        /// </summary>
        [JsonProperty("choosed")]
        public bool Choosed { get; set; }
        /// <summary>
        /// 是否可以多择
        /// </summary>
        [JsonProperty("multiflag")]
        public bool multiflag { get; set; }
        /// <summary>
        /// 临时变量，用于判断是输入还是点选
        /// </summary>
        [JsonProperty("ch_type")]
        public string ch_type { get; set; }
    }

    #endregion
}
