using Dapper;
using Dapper.Contrib.Extensions;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Model
{
    /// <summary>
    /// 菜品模型
    /// </summary>
    public class DishModel
    {
        /// <summary>
        /// 格物编码
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 分店No(本项目一个格物对应一个分店,它们只是称呼不同而已)
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 菜品类别编码
        /// </summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 菜品类别名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 菜品价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 菜品会员价格
        /// </summary>
        public decimal Mprice { get; set; }
        /// <summary>
        /// 菜品旧价格
        /// </summary>
        public decimal OldPrice { get; set; }
        /// <summary>
        /// 赠送量
        /// </summary>
        public int ZFCount { get; set; }
        /// <summary>
        /// 菜品状态
        /// </summary>
        public string ItemState { get; set; }
    }
}
