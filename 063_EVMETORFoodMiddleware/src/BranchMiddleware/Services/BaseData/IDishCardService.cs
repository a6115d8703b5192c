using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// 菜卡相关服务
    /// </summary>
    public interface IDishCardService
    {
        /// <summary>
        /// 获取所有菜卡
        /// </summary>
        /// <returns></returns>
        IList<DishCardModel> GetAllDishCards();

        /// <summary>
        /// 创建菜卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveDishCard(DishCardModel model);
        /// <summary>
        /// 删除菜卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        bool DeleteDishCard(string cardNo);

        /// <summary>
        /// 判断菜卡是否已存在
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        bool IfExistDishCard(string cardNo);

        /// <summary>
        /// 保存菜卡菜品
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="lst"></param>
        /// <returns></returns>
        bool SaveDishForCard(string cardNo, List<DishModel> lst);

        /// <summary>
        /// 删除菜卡菜品
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <returns></returns>
        bool DeleteDishForCard(string cardNo, string dishNo, string spec);
    }
}
