using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 备注类型服务
    /// </summary>
    public interface IMemoTypeService
    {
        /// <summary>
        /// 获取找零和叫料类型
        /// </summary>
        /// <returns></returns>
        IList<MemoTypeModel> GetZFAndJLType();

        /// <summary>
        /// 获取门店组数据（现场打印备注）
        /// </summary>
        /// <returns></returns>
        IList<MemoTypeModel> GetBranchCode();

        /// <summary>
        /// 获取所有备注类型
        /// </summary>
        /// <returns></returns>
        IList<MemoTypeModel> GetAllMemoType();

        /// <summary>
        /// 获取所有备注类型
        /// </summary>
        /// <returns></returns>
        IList<MemoTypeModel> GetAll();
        /// <summary>
        /// 根据类别号查询类别信息
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        IList<MemoTypeModel> GetTypeByTypeNo(string no);

        /// <summary>
        /// 增加备注类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(MemoTypeModel model);

        /// <summary>
        /// 修改备注类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(MemoTypeModel model);

        /// <summary>
        /// 删除备注类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(MemoTypeModel model);

        /// <summary>
        /// 批量修改备注类型
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel batchUpdatePY(string Type, string DL, string XL, string isAll);

        /// <summary>
        /// 批量导入备注类型
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMemoType(List<MemoTypeModel> modelList);
    }
}
