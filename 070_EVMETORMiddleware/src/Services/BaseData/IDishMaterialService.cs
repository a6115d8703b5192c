/*
 * Declares a contract to read and save material settings per dish. It also feeds an automatic
 * sold-out warning process with material settings and pending order-dish flows.
 */
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
   public interface IDishMaterialService
    {
        /// <summary>
        /// spec defaults to an empty string, so a call may omit it.
        /// </summary>
        IList<DishMaterialModel> GetDishMaterial(string dishNo,string spec="");

        bool SaveDishMaterial(List<DishMaterialModel> lstDishMaterial);

        #region 自动领料接口

        /// <summary>
        /// 获取自动领料沽清用的菜品原料配置
        /// </summary>
        List<DishMaterialModel> GetAllDishMaterialForAutoDishWarn();

        /// <summary>
        /// 获取待扣减口库存的菜品信息
        /// </summary>
        List<OrderDishMaterialFlowModel> GetOrderdishMaterialFlowForAutoDishWarn();
        #endregion
    }
}
