/*
 * Exposes one parameterless query that returns the expense type models as a list, with no way to
 * filter them.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IExpensTypeService
    {
        /// <summary>
        /// 获取费用类型
        /// </summary>
        /// <returns></returns>
        IList<ExpensTypeModel> GetExpensType();
    }
}
