/*
 * A dish category node shown on the mobile side; nodes form a tree through ParentNo upward and
 * Children downward.
 */
using System.Collections.Generic;
using DishSeriesDisplayMode = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DishSeriesDisplayMode;

namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 商品类别-显示在手机端的对象
    /// </summary>
    public class DishSeriesModel 
    {
        /// <summary>
        /// Assigns nothing, so Children starts null and Choosed false until a caller fills them.
        /// </summary>
        public DishSeriesModel()
        {
        }

        public string RowNum { get; set; }

        /// <summary>
        /// 类别编号
        /// </summary>
        public string No { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Choosed { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public string ParentNo { get; set; }

        public string NodeText { get; }

        /// <summary>
        /// 子节点
        /// </summary>
        public IList<DishSeriesModel> Children { get; set; }
    }
}
