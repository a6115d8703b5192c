using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 物料计量单位服务
    /// </summary>
    public interface IMaterialUnitService
    {
        /// <summary>
        ///  获取单位编码，增加单位调用。
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialUnitNo();

        /// <summary>
        /// 检查重复的单位名
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialUnitName();

        /// <summary>
        /// 批量增加单位
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        [CacheRemoveable]
        WebResponseModel ImportMaterialUnit(List<MaterialUnit> modelList);

        /// <summary>
        /// 获取所有单位
        /// </summary>
        /// <returns></returns>
        IList<MaterialUnitModel> GetAllMaterialUnit();

        /// <summary>
        /// 增加单位
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel SaveMaterialUnit(MaterialUnitModel model);

        /// <summary>
        /// 修改单位
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel ModifyMaterialUnit(MaterialUnitModel model);

        /// <summary>
        /// 删除单位
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        [CacheRemoveable]
        WebResponseModel DeleteMaterialUnit(MaterialUnitModel model);
    }
}
