using System.Collections.Generic;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 菜品卡相关
    /// </summary>
    public interface IDishCardService
    {
        /// <summary>
        /// 获得所有菜品卡
        /// </summary>
        /// <returns></returns>
        IList<DishCardModel> GetAllDishCards(string branchno = "");
        /// <summary>
        /// 保存菜品卡信息
        /// </summary>
        /// <param name="model">菜品卡model</param>
        /// <param name="operid">操作员</param>
        /// <returns></returns>
        bool SaveDishCard(DishCardModel model, string operid = "");
        /// <summary>
        /// 删除菜品卡信息
        /// </summary>
        /// <param name="cardNo">菜品卡编号</param>
        /// <param name="branchno">分店编号</param>
        /// <returns></returns>
        bool DeleteDishCard(string cardNo, string branchno = "");
        /// <summary>
        /// 是否存在菜品卡信息
        /// </summary>
        /// <param name="cardNo">菜品卡编号</param>
        /// <param name="branchno">分店编号</param>
        /// <returns></returns>
        bool IfExistDishCard(string cardNo, string branchno = "");
        /// <summary>
        /// 为菜品卡添加菜品
        /// </summary>
        /// <param name="cardNo">菜品卡编号</param>
        /// <param name="lst">菜品list</param>
        /// <param name="branchno">分店编号</param>
        /// <param name="operid">操作员</param>
        /// <returns></returns>
        bool SaveDishForCard(string cardNo, List<DishModel> lst, string branchno = "", string operid = "");
        /// <summary>
        /// 为菜品卡删除菜品
        /// </summary>
        /// <param name="cardNo">菜品卡编号</param>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="spec">菜品规格</param>
        /// <param name="branchno">分店编号</param>
        /// <returns></returns>
        bool DeleteDishForCard(string cardNo, string dishNo, string spec, string branchno = "");
    }
}
