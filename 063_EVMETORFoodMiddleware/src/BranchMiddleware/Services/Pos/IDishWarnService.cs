using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for dish warnings. The Multi methods and GetAll are reserved for DT transfer, and
    /// GetModelByDishno for dish pre-scrap.
    /// </summary>
    public interface IDishWarnService
    {
        /// <summary>
        /// 获取菜品预警
        /// </summary>
        /// <returns></returns>
        DishWarnModel GetDishWarn(string dishNo, string spec);

        /// <summary>
        /// 批量保存菜品预警（DT传输专用）
        /// </summary>
        /// <returns></returns>
        bool MultiSave(IList<DishWarnModel> dishWarnModelList);
        /// <summary>
        /// 批量更新菜品预警（DT传输专用）
        /// </summary>
        /// <returns></returns>
        bool MultiUpdate(IList<DishWarnModel> dishWarnModelList);
        /// <summary>
        /// 保存菜品预警
        /// </summary>
        /// <returns></returns>
        bool Save(DishWarnModel model);
        /// <summary>
        /// 更新菜品预警
        /// </summary>
        /// <returns></returns>
        bool Update(DishWarnModel model);
        /// <summary>
        /// 获取所有的菜品预察数据（DT传输专用）
        /// </summary>
        /// <returns></returns>
        IList<DishWarnModel> GetAll();
        /// <summary>
        /// 获取菜品预察（菜品预废专用）
        /// </summary>
        /// <param name="chDishNo"></param>
        /// <returns></returns>
        DishWarnModel GetModelByDishno(string chDishNo);

        /// <summary>
        /// 上传沽清和未到期预警菜品信息
        /// </summary>
        /// <param name="dishWarnCnt">更新菜品预警数量</param>
        /// <returns></returns>
        bool UploadSellOutAndNotExpiredDishInfo(out int dishWarnCnt);

        /// <summary>
        /// 改成大DT传输的模式，将cybr_u_dish_warn表的数据根据时间topN传输到vip
        /// </summary>
        /// <returns></returns>
        bool UpLoad_Mirco_selrofen_u_dish_warn(bool isUploadAll);


        /// <summary>
        /// 根据菜品信息列表获取菜品预警提示信息
        /// </summary>
        /// <returns></returns>
        IList<DishWarnModel> GetDishWarnForDishes(IList<DishModel> dishes);
    }
}
