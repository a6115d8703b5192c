using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for dish favourable schemes; msg carries a prompt back to the caller.
    /// </summary>
    public interface IDishFavourableService
    {
        /// <summary>
        /// 查询菜品优惠方案
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="spec">菜品口味编号</param>
        /// <param name="msg">提示信息</param>
        /// <returns></returns>
        DishFavourableModel GetDishFavourable(string dishNo, string spec, ref string msg);
    }
}
