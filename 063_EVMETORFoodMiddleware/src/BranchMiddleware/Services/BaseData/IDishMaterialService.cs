using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// 空配料服务
    /// </summary>
    public interface IDishMaterialService
    {
        /// <summary>
        /// 获取空配料
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <returns></returns>
        IList<Models.BaseData.DishMaterialModel> GetDishMaterial(string dishNo, string spec = "");
        /// <summary>
        /// 保存菜单相关的空配料
        /// </summary>
        /// <param name="lstDishMaterial"></param>
        /// <returns></returns>
        bool SaveDishMaterial(List<Models.BaseData.DishMaterialModel> lstDishMaterial);
    }
}
