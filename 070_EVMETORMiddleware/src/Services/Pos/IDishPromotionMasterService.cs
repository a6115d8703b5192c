using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 菜品促销
    /// </summary>
    public interface IDishPromotionMasterService
    {

        /// <summary>
        /// 获得菜品参与的促销活动
        /// </summary>
        IList<DishPromotionDetailModel> GetDishPromotionDetail(string dishno, string spec);
    }
}
