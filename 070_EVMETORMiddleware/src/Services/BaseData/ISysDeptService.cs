/*
 * Declares one read method that returns department records as a list.
 */
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 部门
    /// </summary>
    public interface ISysDeptService
    {
        IList<SysDeptModel> GetSysDept();
    }
}
