using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for cash float records kept per shift operator. Use the overload with dates to
    /// limit the range.
    /// </summary>
    public interface IStandbyMoneyService
    {
        /// <summary>
        /// 根据交班人ID获取备用金列表
        /// </summary>
        /// <param name="strOperid"></param>
        /// <returns></returns>
        IList<StandbyMoneyModel> GetStandbyMoney(string strOperid);

        /// <summary>
        /// 查询备用金
        /// </summary>
        /// <param name="strOperid"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        IList<StandbyMoneyModel> GetStandbyMoney(string strOperid, DateTime dtBegin, DateTime dtEnd);

        /// <summary>
        /// 保存备用金流水
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        bool SaveStandbyMoney(StandbyMoneyModel flow);
    }
}
