using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.JalvinoWM;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 日结服务接口
    /// </summary>
    public interface ISettlementService
    {
        /// <summary>
        /// 计算账单的开始时间和结束时间（For MobilePOS) 日结时间
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="businessDay"></param>
        /// <param name="isFirstDay"></param>
        void CalcuateSettlementTime_MobilePos(string branchNo, ref DateTime beginDate, ref DateTime endDate, ref DateTime businessDay, ref bool isFirstDay);

        /// <summary>
        /// 计算账单的开始时间和结束时间
        /// </summary>
        /// <param name="branchNo">品牌店编号</param>
        /// <param name="generalSetting">基本设置</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="businessDay">营业日</param>
        void CalcuateSettlementTime(string branchNo, SysSettingModel.GeneralSettingModel generalSetting, ref DateTime beginDate, ref DateTime endDate, ref DateTime businessDay);

        /// <summary>
        /// 日结
        /// </summary>
        /// <param name="businessDay">营业日</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="branchNo">品牌店号</param>
        /// <param name="operId">操作员编号</param>
        /// <param name="function">功能</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>日结结果</returns>
        bool Settlement(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo, string operId, string function, ref string errMsg,string computerName);
        /// <summary>
        /// 自动日结 零点自动结单
        /// </summary>
        /// <param name="businessDay">营业日</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="branchNo">品牌店号</param>
        /// <param name="operId">操作员编号</param>
        /// <param name="function">功能</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>日结结果</returns>
        bool AutoSettlement(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo, string operId, string function, ref string errMsg, string computerName);
        /// <summary>
        /// 反结算
        /// </summary>
        /// <param name="businessDay">营业日</param>
        /// <param name="operId">操作员编号</param>
        /// <param name="branchNo">品牌店号</param>
        /// <param name="function">功能</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>反结算结果</returns>
        bool BackSettlement(DateTime businessDay, string operId, string branchNo, string function, ref string errMsg, string computerName);

        /// <summary>
        /// 获取最早营业日
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns>最早营业日</returns>
        DataTable GetEarlySettlementDate(string branchNo);

        /// <summary>
        /// 查询最早的日结营业日、开始时间、结束日期
        /// </summary>
        /// <returns></returns>
        DataTable QuerySettleData(DateTime dtTime, string branchno, ref DateTime dtbegin, ref DateTime dtend, ref string strError);

        /// <summary>
        /// 异常数据重新日结
        /// </summary>
        /// <param name="businessDay"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="function"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ReSettlement(DateTime businessDay, string branchNo, string operId, string function, ref string errMsg, string computerName);
        /// <summary>
        /// 是否存在参数
        /// </summary>
        /// <param name="parmsName"></param>
        /// <returns></returns>
        bool GetSysHideParmsValue(string parmsName);

        /// <summary>
        /// 查询某个营业日的营业日期段
        /// </summary>
        /// <param name="dtBussiness">营业日</param>
        /// <returns></returns>
        bool QuerySettleOperdate(DateTime dtBussiness, string branchno, ref DateTime dtbegin, ref DateTime dtend, ref string strError);

        /// <summary>
        /// Returns one row for the day summary. The time is passed by ref and may be changed,
        /// including being set to null.
        /// </summary>
        DataTable GetSigleDataForDaySumUp(ref Nullable<DateTime> time, string branchno);

        /// <summary>
        /// 保存SeerverManageStart操作日志
        /// </summary>
        /// <param name="title"></param>
        /// <param name="function"></param>
        /// <param name="description"></param>
        /// <param name="operid"></param>
        /// <param name="powerid"></param>
        bool SaveBranchLogInfromation(string title, string function, string description, string operid, string powerid, string branchNo, string computerName);

        /// <summary>
        /// Gets the summary amounts of the Sx takeaway channel for a business day, bounded by the
        /// begin and end times of that closing.
        /// </summary>
        List<SxTakeawayGetSummaryReportDataModel> GetSxTakeAwaySummaryAmt(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo);
        /// <summary>
        /// Same summary as GetSxTakeAwaySummaryAmt, but returned as a string from the branch side.
        /// </summary>
        string GetSxTakeAwaySummaryAmtFromBranch(DateTime businessDay, DateTime beginDate, DateTime endDate, string branchNo);
    }
}
