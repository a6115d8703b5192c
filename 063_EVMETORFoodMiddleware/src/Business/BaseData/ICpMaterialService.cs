using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 备货原料
    /// </summary>
    public interface ICpMaterialService
    {
        /// <summary>
        /// 获取所有原料类型
        /// </summary>
        /// <returns></returns>
        IList<CpMaterialTypeModel> GetAllCpMaterialType();
        /// <summary>
        /// 获取所有原料
        /// </summary>
        /// <returns></returns>
        IList<CpMaterialModel> GetAllCpMaterial();
        /// <summary>
        /// 获取所有原料通过分类编码 
        /// </summary>
        /// <param name="parameter">请求使用原料类型编码</param>
        /// <returns></returns>
        IList<CpMaterialModel> GetCpMaterialByTypeNo(WebRequestModel parameter);
        /// <summary>
        /// 获取原料自定义属性通过原料编码
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        IList<CpMaterialModel> GetCpMaterialByCpMaterialNo(string no);

        /// <summary>
        /// 批量修改备货原料信息
        /// </summary>
        /// <param name="model">待修改消息集合</param>
        /// <returns></returns>
        [Log]
        WebResponseModel H2P(List<CpMaterialModel> model);
        /// <summary>
        /// 添加备货原料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(CpMaterialModel model);
        /// <summary>
        /// 修改备货原料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(CpMaterialModel model);
        /// <summary>
        /// 删除备货原料
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(CpMaterialModel data);

        /// <summary>
        /// 批量停用备货原料
        /// </summary>
        /// <param name="typeNo"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        WebResponseModel batchAction(string typeNo, string stopFlag);

        /// <summary>
        /// 获取所有备货原料
        /// </summary>
        /// <returns></returns>
        IList<CpMaterialModel> GetCpMaterialPrintDataByTypeNo(string type);
        /// <summary>
        /// Takes the same request model as GetCpMaterialByTypeNo.
        /// </summary>
        IList<CpMaterialModel> GetCpMaterialByTypeNo1(WebRequestModel parameter);

        /// <summary>
        /// Bulk import of the whole list, with one response returned for the batch.
        /// </summary>
        WebResponseModel ImportCp(List<CpMaterialModel> modelList);
        /// <summary>
        /// 导入门店自定义备货数据
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportCpPrivate(List<DishMemoModel> modelList);
    }
}
