using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 物料分类服务
    /// </summary>
    public interface IMaterialSeriesService
    {
        /// <summary>
        /// 获取所有物料大类
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialSeriesNo();

        /// <summary>
        /// 获取所有物料小类
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialTypeNo();

        /// <summary>
        /// 批量增加大类及子类
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMaterialBigTypes(List<MaterialSeries> modelList);

        /// <summary>
        /// 批量增加大类及子类
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMaterialSmallTypes(List<MaterialType> modelList);


        /// <summary>
        /// 获取所有物料分类
        /// </summary>
        /// <returns></returns>
        IList<ItemTypeModel> GetAllMaterialSeries(bool includeRoot = true);



        /// <summary>
        /// 添加物料分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveMaterialSeries(ItemTypeModel model);

        /// <summary>
        /// 修改物料分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyMaterialSeries(ItemTypeModel model);

        /// <summary>
        /// 清除物料分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteMaterialSeries(ItemTypeModel model);


        /// <summary>
        /// 获取物料大类新编码
        /// </summary>
        /// <returns></returns>
        string CreateSeriesNo();

        /// <summary>
        /// 获取物料小类新编码
        /// </summary>
        /// <returns></returns>
        string CreateTypeNo(WebRequestModel request);
    }
}
