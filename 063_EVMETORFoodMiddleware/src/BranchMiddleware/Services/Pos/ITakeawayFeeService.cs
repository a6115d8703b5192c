using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// 外卖打包费服务接口
    /// </summary>
    public interface ITakeawayFeeService
    {
        /// <summary>
        /// 获取所有外卖打包费
        /// </summary>
        /// <returns></returns>
        IList<TakeawayFeeModel> GetList();
    }
}
