using System.Data;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for local settlement: save a settlement, look up settlement dates, roll a business
    /// day back, and check time ranges.
    /// </summary>
    public interface ILocalSettlementService
    {
        /// <summary>
        /// 保存结算参数(不传参方式)
        /// </summary>
        /// <returns></returns>
        bool SaveLocalSettlement(DateTime businessDay, DateTime beginDate, DateTime endDate);
       
        /// <summary>
        /// 结算校验(原方法)
        /// </summary>
        /// <returns></returns>
        DateTime GetNextSettlementDate();

        /// <summary>
        /// 结算校验(呆哈啊 所有结算日志)
        /// </summary>
        /// <returns></returns>
        DataTable GetEarlySettlementDate();
        /// <summary>
        /// 解活 业务日查询
        /// </summary>
        /// <param name="businessDay"></param>
        /// <returns></returns>
        bool DeleteBackSettlement(DateTime businessDay);
        /// <summary>
        /// 创建结算线程时间前 检查是否能继续结算
        /// </summary>
        /// <param name="OperDate"></param>
        /// <returns></returns>
        bool CheckSettime(DateTime OperDate);
        /// <summary>
        /// 获取历史 开始 结束时间 去待历史结算丢失的时间区间
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        DataTable GetCheckTime(string beginDate, string endDate);
    }
}
