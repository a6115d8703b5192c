using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using System;
using System.Data;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for day-end settlement. The CalcuateSettlementTime methods fill the begin, end and
    /// business day through ref; pass those results on to Settlement, AutoSettlement or
    /// IsNeedDaySumup. Running the calculation first keeps every step working on the same window.
    /// </summary>
    public interface ISettlementService
    {
        /// <summary>
        /// 计算外卖结算时间
        /// </summary>
        /// <param name="businessDay"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="branchNo"></param>
        void CalcuateSettlementTime_MobilePos(string branchNo, ref DateTime beginDate, ref DateTime endDate, ref DateTime businessDay,ref bool isFirstDay);

        /// <summary>
        /// 计算日结时间
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="generalSetting"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="businessDay"></param>
        void CalcuateSettlementTime(string branchNo, SysSettingModel.GeneralSettingModel generalSetting, ref DateTime beginDate, ref DateTime endDate, ref DateTime businessDay);

        //Execute Settlement
        bool Settlement(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo, string operId, string function, ref string errMsg, string computerName);

        //Execute autoSettlement
        bool AutoSettlement(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo, string operId, string function, ref string errMsg, string computerName);

        //Execute back Settlement
        bool BackSettlement(DateTime businessDay, string operId, string branchNo, string function, ref string errMsg, string computerName);

        //Get history Settlement data
        DataTable GetEarlySettlementDate(string branchNo);

        /// <summary>
        /// Query SettleData
        /// </summary>
        /// <param name="dtTime"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        DataTable QuerySettleData(DateTime dtTime, string branchno, ref DateTime dtbegin, ref DateTime dtend, ref string strError);

        /// <summary>
        /// Re-runs settlement for one business day, with the same operator, function and computer
        /// fields as the other settlement calls.
        /// </summary>
        bool ReSettlement(DateTime businessDay, string branchNo, string operId, string function, ref string errMsg, string computerName);

        /// <summary>
        /// Reads a hidden system parameter by name and returns it as a bool.
        /// </summary>
        bool GetSysHideParmsValue(string parmsName);

        /// <summary>
        /// Fills the begin and end operating times of the given business day through ref. strError
        /// is set when the result is false.
        /// </summary>
        bool QuerySettleOperdate(DateTime dtBussiness, string branchno, ref DateTime dtbegin, ref DateTime dtend, ref string strError);

        /// <summary>
        /// time is a ref nullable DateTime, so the call can both read it and set it. Callers must
        /// handle null both on input and on return.
        /// </summary>
        DataTable GetSigleDataForDaySumUp(ref DateTime? time, string branchno);

        /// <summary>
        /// 上传日结记录到总部
        /// </summary>
        /// <param name="title"></param>
        /// <param name="function"></param>
        /// <param name="description"></param>
        /// <param name="operid"></param>
        /// <param name="powerid"></param>
        /// <param name="branchNo"></param>
        /// <param name="computerName"></param>
        /// <returns></returns>
        bool SaveBranchLogInfromation(string title, string function, string description,
            string operid, string powerid, string branchNo, string computerName);

        /// <summary>
        /// 获取商戎外卖订单在线支付金额
        /// </summary>
        /// <param name="businessDay"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetSxTakeAwaySummaryAmtFromBranch(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo);
        /// <summary>
        /// Uses the same ref window as CalcuateSettlementTime. On true, the refs hold the window to
        /// settle.
        /// </summary>
        bool IsNeedDaySumup(string branchNo, SysSettingModel.GeneralSettingModel generalSetting, ref DateTime beginDate, ref DateTime endDate, ref DateTime businessDay);
    }
}
