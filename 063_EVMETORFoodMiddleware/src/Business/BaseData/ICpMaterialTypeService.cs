using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Contract for stock material types; the add, update and delete methods carry [Log].
    /// </summary>
    public interface ICpMaterialTypeService
    {
        /// <summary>
        /// 获取所有原料类型
        /// </summary>
        /// <returns></returns>
        IList<CpMaterialTypeModel> GetAllCpMaterialType();
        /// <summary>
        /// Returns the same model type as GetAllCpMaterialType.
        /// </summary>
        IList<CpMaterialTypeModel> GetAll();
        /// <summary>
        /// 通过原料类型编码获取原料
        /// </summary>
        /// <param name="no">类型编码</param>
        /// <returns></returns>
        IList<CpMaterialTypeModel> GetTypeByTypeNo(string no);
        /// <summary>
        /// 添加原材料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(CpMaterialTypeModel model);
        /// <summary>
        /// 修改原材料类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(CpMaterialTypeModel model);
        /// <summary>
        /// 删除原材料类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(CpMaterialTypeModel model);
        /// <summary>
        /// 导入原材料类型
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportCpType(List<CpMaterialTypeModel> modelList);
    }
}
