using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;


namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 特价菜的服务接口
    /// </summary>
    public interface ISpecialDishService
    {
        /// <summary>
        /// 获取适用的特价菜
        /// </summary>
        /// <returns>适用的特价菜列表</returns>
        IList<DishSpecialModel> GetAllSpecialDish(string branchno = "");

        /// <summary>
        /// 按特价类型查询适用的特价菜
        /// </summary>
        /// <returns>适用的特价菜列表</returns>
        IList<DishSpecialModel> GetPMSpecial(string projectNO);

        /// <summary>
        /// 按特价折扣类型查询适用的特价菜
        /// </summary>
        /// <returns>适用的特价菜列表</returns>
        IList<DiscountProjectDetailModel> GetPMDiscount(string projectNO);

        /// <summary>
        /// 查询<会员项目类型>栏位类型
        /// </summary>
        /// <param name="ID">编号</param>
        /// <returns>会员项目类型模型</returns>
        PlusMemberTypeModel GetPMType(string ID);

        /// <summary>
        /// 根据菜品号查询特价菜
        /// </summary>
        /// <param name="dishNo">菜品号</param>
        /// <returns>特价菜模型</returns>
        DishSpecialModel GetSpecialDish(string dishNo, string spec);
        /// <summary>
        /// Returns every special-price dish, with no branch filter, unlike GetAllSpecialDish.
        /// </summary>
        List<DishSpecialModel> GetAllSpecialDishList();
    }
}
