using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 备注服务
    /// </summary>
    public interface IMemoService
    {
        /// <summary>
        /// 获取所有备注
        /// </summary>
        /// <returns></returns>
        IList<MemoModel> GetAllMemo();

        /// <summary>
        /// 根据类别获取备注明细
        /// </summary>
        /// <returns></returns>
        IList<MemoModel> GetMemoByTypeNo1(WebRequestModel parameter);

         /// <summary>
        /// 获取类别/门店组
        /// </summary>
        /// <returns></returns>
        IList<MemoTypeModel> GetBranchCodeInfo(WebRequestModel parameter);

        /// <summary>
        /// 根据类别获取备注明细
        /// </summary>
        /// <returns></returns>
        IList<MemoModel> GetMemoByTypeNo(WebRequestModel parameter);

        /// <summary>
        /// 根据MemoNo获取备注明细
        /// </summary>
        /// <returns></returns>
        IList<MemoModel> GetMemoByMemoNo(string no);

        /// <summary>
        /// 验证数据发布表是否存在数据
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        bool Check(string no, string printmemo);

        /// <summary>
        /// 批量增加备注
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel H2P(List<MemoModel> model);

        /// <summary>
        /// 增加备注
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(MemoModel model);

        /// <summary>
        /// 修改备注
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(MemoModel model);

        /// <summary>
        /// 删除备注
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(MemoModel data);

        /// <summary>
        /// 根据类型获取打印的备注
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        IList<MemoModel> GetPrintMemoDataByTypeNo(string type);

        /// <summary>
        /// 批量处理（通用）
        /// </summary>
        /// <param name="typeNO"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        WebResponseModel batchAction(string typeNO, string stopFlag);

        /// <summary>
        /// 批量导入备注
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMemo(List<MemoModel> modelList);

        /// <summary>
        /// 批量导入私有菜品备注
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMemoPrivate(List<DishMemoModel> modelList);
    }
}
