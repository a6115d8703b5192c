using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 其他收款
    /// </summary>
    public interface IUOtherService
    {
        /// <summary>
        /// 获取其他收款
        /// </summary>
        /// <returns></returns>
        IList<UOtherModel> GetUOther();

        /// <summary>
        /// 保存其他收款
        /// </summary>
        bool SaveUOther(UOtherModel flow);
    }
}
