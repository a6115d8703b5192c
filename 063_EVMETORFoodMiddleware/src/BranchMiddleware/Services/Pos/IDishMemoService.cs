/*
 * Returns a dish's ordering memos while passing their memo types back through a ref list, and
 * separately reports as a boolean whether the dish has private practices.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IDishMemoService
    {
        /// <summary>
        ///  获取点菜备注
        /// </summary>
        /// <returns></returns>
        IList<CpMemoModel> GetDishMemo(string dishNo, ref IList<CpMemoTypeModel> memoTypes);

        /// <summary>
        /// 判断菜品是否存在专属做法
        /// </summary>
        /// <param name="dishNo"></param>
        bool CheckDishExistsPrivatePractices(string dishNo);
    }
}
