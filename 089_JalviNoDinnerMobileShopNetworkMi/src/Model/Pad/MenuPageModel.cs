using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Pad
{
    /// <summary>
    /// 菜单分页模型
    /// </summary>
    [Serializable]
    public class MenuPageModel
    {
        #region 属性
        /// <summary>
        /// 菜单类型（0本地菜单，1SaaS菜单）
        /// </summary>
        public string MenuType { set; get; }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageNumber { set; get; }
        /// <summary>
        /// 小类代码
        /// </summary>
        public string DishSeriesNo { set; get; }
        /// <summary>
        /// 小类名称
        /// </summary>
        public string DishSeriesName { set; get; }
        /// <summary>
        /// 大类代码
        /// </summary>
        public string DishTypeNo { set; get; }
        /// <summary>
        /// 大类名称
        /// </summary>
        public string DishTypeName { set; get; }
        /// <summary>
        /// 菜品集合
        /// </summary>
        public List<PageDishModel> Items { set; get; }
        #endregion
    }

    /// <summary>
    /// 菜品项
    /// </summary>
    [Serializable]
    public class DishItem
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { set; get; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { set; get; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { set; get; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { set; get; }
    }
}
