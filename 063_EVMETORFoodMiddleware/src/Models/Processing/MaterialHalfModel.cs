using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Models.Processing
{
    /// <summary>
    /// MaterialHalf - 半成品
    /// </summary>
    [Serializable]
    public class MaterialHalfModel
    {
        /// <summary>
        /// 档案号
        /// </summary>
        public virtual string HalfNo {get;set;}
        /// <summary>
        /// 对应物料代码
        /// </summary>
        public virtual string MaterialNo {get;set;}
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec {get;set;}
        /// <summary>
        /// 半成品的出成率
        /// </summary>
        public virtual decimal? Num {get;set;}
        /// <summary>
        /// 换算率(单位：每公斤
        /// </summary>
        public virtual decimal? Rate {get;set;}
        /// <summary>
        /// 类别编号
        /// </summary>
        public virtual string TypeNo {get;set;}
        /// <summary>
        /// 半成品名
        /// </summary>
        public virtual string HalfName { get; set; }
        /// <summary>
        /// 物料名
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 出库单位
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 出库单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 配方单位
        /// </summary>
        public string RecipeUnitNo { get; set; }
        /// <summary>
        /// 配方单位名称
        /// </summary>
        public string RecipeUnitName { get; set; }
        /// <summary>
        /// 库存单位
        /// </summary>
        public string StockUnitNo { get; set; }
        /// <summary>
        /// 库存单位名称
        /// </summary>
        public string StockUnitName { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal? StockNum { get; set; }
        /// <summary>
        /// 库存编码
        /// </summary>
        public string StockNo { get; set; }
    }
}
