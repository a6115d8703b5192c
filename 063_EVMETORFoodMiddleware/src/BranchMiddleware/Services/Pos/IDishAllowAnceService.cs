using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for dish allowances, looked up by dish, spec and amount.
    /// </summary>
    public interface IDishAllowAnceService
    {
        /// <summary>
        /// 获取菜品津贴
        /// </summary>
        /// <param name="dishno"></param>
        /// <param name="spec"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        IList<DishAllowAnceModel> GetDishAllowAnceList(string dishno, string spec, decimal amount);
    }
}
