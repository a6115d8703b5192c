using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 菜品优惠service
    /// </summary>
    public interface IDishFavourableService
    {
        /// <summary>
        /// 获取菜品优惠条件
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="spec">规格</param>
        /// <param name="msg">返回错误信息</param>
        /// <returns>菜品优惠</returns>
        DishFavourableModel GetDishFavourable(string dishNo, string spec, ref string msg);
    }
}
