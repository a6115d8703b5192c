using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// One printable row of a dish's ingredient list. RowSpan says how many table rows a merged
    /// cell covers, so a dish with three ingredients gets RowSpan 3 on its first row.
    /// </summary>
    public class DishMaterialPrintModel
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 原料
        /// </summary>
        public string Materialno { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? Num { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// 主料
        /// </summary>
        public string IsMaster { get; set; }
        /// <summary>
        /// 原料名称
        /// </summary>
        public string Materialname { get; set; }
        /// <summary>
        /// 原料单位名称
        /// </summary>
        public string MateriaUnitname { get; set; }
        /// <summary>
        /// 行跨度
        /// </summary>
        public int RowSpan { get; set; }
        /// <summary>
        /// An empty constructor so serializers and Dapper can create instances; every field starts
        /// at its default, with Num and Amount left null rather than zero.
        /// </summary>
        public DishMaterialPrintModel()
        { }

    }
}
