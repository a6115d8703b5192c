using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 菜品系列模型
    /// </summary>
    public class DishSeriesModel
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string RowNum { get; set; }

        /// <summary>
        /// 系列编码
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 已选择
        /// </summary>
        public bool Choosed { get; set; }

        /// <summary>
        /// 上级编码
        /// </summary>
        public string ParentNo { get; set; }

        /// <summary>
        /// 结点文本
        /// </summary>
        public string NodeText
        {
            // Empty when No is null or empty, even if Name is set; otherwise No 01 and Name 热菜
            // give "[01] 热菜".
            get
            {
                return string.IsNullOrEmpty(this.No) ? string.Empty : string.Format("[{0}] {1}", this.No, this.Name);
            }
        }

        /// <summary>
        /// 下级系列
        /// </summary>
        public IList<DishSeriesModel> Children { get; set; }

    }
}
