using System;
using EVMETOR.Middleware.Models.Sys;
using System.Data;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 本店级日结服务接口
    /// </summary>
    public interface ILocalSettlementService
    {
        /// <summary>
        /// Saves the store-level daily closing for one business day. The begin and end dates bound
        /// the bills included, and a bill can belong to a business day whose calendar date differs
        /// from its own.
        /// </summary>
        bool SaveLocalSettlement(DateTime businessDay, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 获取下次结账日期
        /// </summary>
        /// <returns></returns>
        DateTime GetNextSettlementDate();

        /// <summary>
        /// 获取最早营业日
        /// </summary>
        /// <returns></returns>
        DataTable GetEarlySettlementDate();

        /// <summary>
        /// Removes a saved daily closing for the given business day, so that day can be closed
        /// again.
        /// </summary>
        bool DeleteBackSettlement(DateTime businessDay);
        /// <summary>
        /// 点解结账时是否超时
        /// </summary>
        /// <param name="OperDate"></param>
        /// <returns></returns>
        bool CheckSettime(DateTime OperDate);
        /// <summary>
        /// 原取得时间方法  得到账单开始和结束 允许账单跨越结束时间点
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        DataTable GetCheckTime(string beginDate, string endDate);         
    }
}
