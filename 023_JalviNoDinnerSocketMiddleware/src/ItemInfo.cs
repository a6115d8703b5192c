/*
 * Holds one dish record as plain settable properties with no logic of its own: identity keys,
 * names and category, several price fields, set-meal fields, display flags, and packing and
 * surcharge amounts. Nothing in the class checks or links these values, so any rule between fields
 * must be kept by the code that fills or reads it.
 */
using System;

namespace JalviNo.Dinner.SocketMiddleware
{
    public class ItemInfo
    {
        /// <summary>
        /// 不参与折扣
        /// </summary>
        public bool UnDiscount { get; set; }
        /// <summary>
        /// Guid is a value type, so an unset guid is Guid.Empty rather than null.
        /// </summary>
        public Guid guid { get; set; }
        public string shopid { get; set; }
        /// <summary>
        /// 档口（分类）
        /// </summary>
        public string branch_no { get; set; }
        public string item_no { get; set; }
        /// <summary>
        /// 菜名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 菜类别
        /// </summary>
        public string typeno { get; set; }
        /// <summary>
        /// 类名
        /// </summary>
        public string typename { get; set; }
        public string item_unit { get; set; }
        /// <summary>
        /// 份量规格
        /// </summary>
        public string item_spec { get; set; }
        /// <summary>
        /// Prices are decimal, so summing item prices adds no binary floating-point rounding error.
        /// </summary>
        public decimal item_price { get; set; }
        public decimal outprice { get; set; }
        public decimal item_m_price { get; set; }
        public decimal item_m_price2 { get; set; }
        public decimal item_m_price3 { get; set; }
        public decimal item_oldprice { get; set; }
        public decimal item_wmprice { get; set; }
        public string suitno { get; set; }
        public decimal num_num { get; set; }
        /// <summary>
        /// min_num is a whole number while num_num is decimal, so a quantity may be fractional but
        /// its minimum may not.
        /// </summary>
        public int min_num { get; set; }
        /// <summary>
        ///套餐内部项目
        /// </summary>
        public int int_suititem { get; set; }
        /// <summary>
        /// 半份
        /// </summary>
        public bool ishalf { get; set; }
        /// <summary>
        /// 堂食点菜
        /// </summary>
        public bool istangshi { get; set; }
        public decimal priceadd { get; set; }
        /// <summary>
        /// 为默认显示菜
        /// </summary>
        public bool isdefault { get; set; }
        /// <summary>
        /// These times are nullable, so an absent time stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? ch_time1 { get; set; }
        public DateTime? ch_time2 { get; set; }
        /// <summary>
        /// Each bool defaults to false when the value is never set.
        /// </summary>
        public bool dish_tj { get; set; }
        public bool dish_must { get; set; }
        public bool dish_must_wm { get; set; }
        /// <summary>
        /// 系列编码
        /// </summary>
        public string seriesno { get; set; }
        /// <summary>
        /// 系列名称
        /// </summary>
        public string seriesname { get; set; }
        /// <summary>
        /// 打包盒份数
        /// </summary>
        public int num_packnum { get; set; }
        /// <summary>
        /// 打造盒金额
        /// </summary>
        public decimal num_packprice { get; set; }
        /// <summary>
        /// 堂食加收金额
        /// </summary>
        public decimal plus_price { get; set; }
        /// <summary>
        /// 外卖加收金额
        /// </summary>
        public decimal plus_wmprice { get; set; }
        /// <summary>
        /// 应用的店铺类型（SIN-扫码点单，SC-微商城，美餐厅，QC-微点餐，ALL-支持所有模式,MK-创客市场下载模版，默认为ALL）
        /// </summary>
        public string numtype { get; set; }
    }
}
