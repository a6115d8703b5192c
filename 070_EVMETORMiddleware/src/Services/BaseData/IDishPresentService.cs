using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 赠菜规则
    /// </summary>
    public interface IDishPresentService
    {
        /// <summary>
        /// 获得有效的赠菜规则
        /// </summary>
        IList<DishPresentModel> GetUsefulGivePresentRules();

        /// <summary>
        /// 获得规则明细
        /// </summary>
        /// <returns></returns>
        IList<DishPresentDetailModel> GetDishPresentDetail(int flowId);
    }
}
