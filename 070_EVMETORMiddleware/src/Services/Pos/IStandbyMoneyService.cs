using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 备用金服务接口
    /// </summary>
    public interface IStandbyMoneyService
    {
        /// <summary>
        /// 取得备用金信息
        /// </summary>
        /// <param name="strOperid">操作员id</param>
        /// <returns>备用金信息</returns>
        IList<StandbyMoneyModel> GetStandbyMoney(string strOperid);

        /// <summary>
        /// 取得备用金信息 后厨通
        /// </summary>
        /// <param name="strOperid">操作员id</param>
        /// <returns>备用金信息</returns>
        IList<StandbyMoneyModel> GetStandbyMoney(string strOperid,DateTime dtBegin,DateTime dtEnd);
        /// <summary>
        /// 保存备用金信息
        /// </summary>
        /// <param name="flow">备用金信息模型</param>
        /// <returns>保存结果</returns>
        bool SaveStandbyMoney(StandbyMoneyModel flow);
    }
}
