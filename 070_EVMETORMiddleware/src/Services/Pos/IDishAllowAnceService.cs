using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 赠菜服务
    /// </summary>
    public interface IDishAllowAnceService
    {
        /// <summary>
        /// 得到可参加某菜赠送的方案
        /// </summary>
        /// <param name="dishno">菜品编号</param>
        /// <returns>赠菜服务</returns>
        IList<DishAllowAnceModel> GetDishAllowAnceList(string dishno, string spec,decimal amount);
    }
}
