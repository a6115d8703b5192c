/*
 * Declares a single read method that returns the list of expense type records.
 */
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 支出类型设置
    /// </summary>
    public interface IExpensTypeService
    {
        IList<ExpensTypeModel> GetExpensType();
    }
}
