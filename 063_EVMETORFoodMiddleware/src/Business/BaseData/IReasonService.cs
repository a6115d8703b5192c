using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 原因服务
    /// </summary>
    public interface IReasonService
    {
        /// <summary>
        /// 获取所有类别
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetReasonType();

        /// <summary>
        /// 获取所有原因
        /// </summary>
        /// <returns></returns>
        IList<ReasonModel> GetReasonList();

        /// <summary>
        /// 增加原因
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddReason(ref ReasonModel model);

        /// <summary>
        /// 修改原因
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel UpdateReason(ReasonModel model);

        /// <summary>
        /// 删除原因
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteReason(ReasonModel model);
    }
}
