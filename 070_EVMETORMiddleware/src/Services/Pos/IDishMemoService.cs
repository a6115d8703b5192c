/*
 * Declares reads of a dish's private or general memo entries that also hand back memo types
 * through a ref list. It also declares a check for whether private entries exist.
 */
using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 菜的做法得到
    /// </summary>
   public interface IDishMemoService
    {
        IList<CpMemoModel> GetDishPrivateMemo(string dishNo,ref IList<CpMemoTypeModel> memoTypes);
        IList<CpMemoModel> GetDishMemo(string dishNo, ref IList<CpMemoTypeModel> memoTypes);

        /// <summary>
        /// 判断菜品是否存在适用的私有做法
        /// </summary>
        /// <param name="dishNo">要判断的菜品</param>
        bool CheckDishExistsPrivatePractices(string dishNo);
    }
}
