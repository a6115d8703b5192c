using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// The attribute stands before the summary, so the summary no longer documents the class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Pad编菜单模板实体  
    /// (格式 TenantId-BranchNo-DishCategoryId-MenuType)
    /// </summary>
    public class PadDishMenuTemplate
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 菜谱Id
        /// </summary>
        public string DishCategoryId { get; set; }

        /// <summary>
        /// 菜谱名字
        /// </summary>
        public string DishCategoryName { get; set; }

        /// <summary>
        /// 菜谱类型( 10 默认)
        /// </summary>
        public string MenuType { get; set; }

      
    }
}
