using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// 机构 打包费 设置
    /// </summary>
    public interface ITakeawayFeeService
    {
        /// <summary>
        /// 根据机构编号查询该机构相应的打包费设置
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<TakeawayFeeModel> GetTakeawayFeesBtBranchNo(string branchno);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        WebResponseModel DeleteTakeawayFee(int flowId);

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddTakeawayFee(TakeawayFeeModel model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyTakeawayFee(TakeawayFeeModel model);

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="branchs"></param>
        /// <param name="fees"></param>
        /// <returns></returns>
        WebResponseModel BatchInsert(List<BranchInfoModel> branchs, List<TakeawayFeeModel> fees);
    }
}
