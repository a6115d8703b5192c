using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// Franchise branch bills: each bill has detail lines addressed by the balance number.
    /// </summary>
    public interface IBranchBalanceMasterService
    {
        /// <summary>
        /// 查询账单明细
        /// </summary>
        /// <param name="balanceNo"></param>
        /// <returns></returns>
        IList<BranchBalanceDetailModel> GetDetailList(string balanceNo);
        
        /// <summary>
        /// 判断门店该单据是不是都审核了
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        bool BranchIsALLAudit(string branchNo);

        /// <summary>
        /// 获取该门店最近一次加盟商收账单及明细
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        IList<BranchBalanceDetailModel> GetList(string branchNo);
        
        /// <summary>
        /// 查询加盟店账单列表
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<BranchBalanceMasterModel> FindList(WebRequestModel requestParameter);

        /// <summary>
        /// 根据单据编号查询账单信息
        /// </summary>
        /// <param name="balanceNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        BranchBalanceMasterModel GetModelById(string balanceNo, string branchNo);
        /// <summary>
        /// 根据单据编号查询账单信息
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        BranchBalanceMasterModel GetModelById(WebRequestModel requestParameter);
        
        /// <summary>
        /// 新增账单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillAdd(BranchBalanceMasterModel model);
        /// <summary>
        /// 更新账单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillUpdate(BranchBalanceMasterModel model);
        /// <summary>
        /// 审核掉单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillCheck(BranchBalanceMasterModel model);

        /// <summary>
        /// 作废单据
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel BillCancel(BranchBalanceMasterModel model);
    }
}
