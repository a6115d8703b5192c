using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// Credit control for franchise branches: recharge, repayment and the records behind them.
    /// </summary>
    public interface ICreditRecordService
    {
        /// <summary>
        /// 信控管理层加载数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<CreditRecordModel> FindList(WebRequestModel request);
        /// <summary>
        /// 打印查询
        /// </summary>
        /// <param name="branchNo">店号</param>
        /// <param name="type">查询类型 0=净充值明细 1=还款明细 2=授信明细 3=授信调整明细</param>
        /// <returns></returns>
        IList<CreditRecordModel> GetPrintList(string branchNo, int type);
        /// <summary>
        /// 加盟店信控新增充值记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel creditRechargeSave(CreditRecordModel model);
        /// <summary>
        /// 加盟店信控新增还款记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel creditRepaymentSave(CreditRecordModel model);

        /// <summary>
        /// 获取模型
        /// </summary>
        /// <param name="branchNo">支店号</param>
        /// <param name="relateNo">单据关联号（授信调整单号或账单编号）</param>
        /// <param name="type">记录类型</param>
        /// <returns></returns>
        CreditRecordModel GetModelByType(string branchNo, string relateNo, string type);
    }
}
