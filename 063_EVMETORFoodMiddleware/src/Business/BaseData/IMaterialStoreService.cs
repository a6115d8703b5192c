using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 物料、仓库绑定类
    /// </summary>
    public interface IMaterialStoreService
    {
        /// <summary>
        /// 仓库下的物料数据
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        DataTable GetMaterialDept(WebRequestModel queryParameter);
        /// <summary>
        /// 保存物料绑定仓库的信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool SaveMaterialStore(List<Models.BaseData.MaterialStoreModel> list, out string errorMsg);
        /// <summary>
        /// 获取上级仓库下的子仓库物料绑定仓库发货价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel GetAllSubWarehouse(WebRequestModel request);
    }
}
