/*
 * Declares one read method that returns the reason records as a list.
 */
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 原因分类
    /// </summary>
    public interface IReasonService
    {
        IList<ReasonModel> GetAllReasons();
    }
}
