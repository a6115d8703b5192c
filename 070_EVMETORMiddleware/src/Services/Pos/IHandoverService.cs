using System;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 交接服务接口
    /// </summary>
    public interface IHandoverService
    {
        /// <summary>
        /// 获取交接班时间点
        /// </summary>
        /// <param name="operId">操作人员ID</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        void GetHandoverTime(string operId, out DateTime? beginTime, out DateTime? endTime);

        /// <summary>
        /// 交接初始化
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="successors"></param>
        /// <param name="accountAmt"></param>
        /// <param name="memo"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        HandoverPrintModel HandoverInit(OperatorModel successors, OperatorModel oper, double accountAmt, string memo, SysSettingModel.GeneralSettingModel genSetting, string dtStart = "", string dtEnd = "");

        /// <summary>
        /// 该方法取得的也是营业结构综合信息，与目前方法的区别是，不用传入起始时间和结束时间，方法内部是来通过计算得到。
        /// </summary>
        void Total();

        /// <summary>
        /// 得到营业结构中的基本信息，方法内部调用了bll中的Total()方法，如果结构变化也需要变化bll中的Total()方法。
        /// </summary>
        void Detail();

        /// <summary>
        /// 退单统计(V1)
        /// </summary>
        void Back();

        /// <summary>
        /// 服务费统计(V1)
        /// </summary>
        void Allowance();

        /// <summary>
        /// 现金统计(V1)
        /// </summary>
        void Cash();

        /// <summary>
        /// 备用金统计(V1)
        /// </summary>
        void Deposit();

        /// <summary>
        /// 自动交班(V1)
        /// </summary>
        void Autohand();

        /// <summary>
        /// 交班
        /// </summary>
        /// <param name="operId">操作员</param>
        /// <param name="successors">交班对象</param>
        /// <param name="memo">备注</param>
        /// <param name="handoverPrintData">打印对象</param>
        /// <returns></returns>
        bool HandOver(string operId, OperatorModel successors, string memo, HandoverPrintModel handoverPrintData);

        /// <summary>
        /// 取得交班时间点
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        DateTime? GetHandoverTime(string operId);
        /// <summary>
        /// 取得交班提示信息
        /// </summary>
        /// <returns></returns>
        string GetHandoverPrompt();

        /// <summary>
        /// Builds the handover print data for a plaza checkout center; the begin and end times are
        /// passed as strings, unlike HandoverInit, where they are optional and default to empty.
        /// </summary>
        PlazaCheckoutCenterHandoverModel PlazaCheckoutCenterHandoverInit(string plazaCheckoutCenterBranchNo, string dtBeginStr, string dtEndStr,
            OperatorModel successors, OperatorModel oper, double accountAmt, string memo, SysSettingModel.GeneralSettingModel genSetting);

        /// <summary>
        /// Performs the plaza checkout center handover from the model built by
        /// PlazaCheckoutCenterHandoverInit. On a false result, errMsg carries the reason.
        /// </summary>
        bool PlazaCheckoutCenterHandover(string operId, OperatorModel successors, string memo, PlazaCheckoutCenterHandoverModel plazaHandoverModel, out string errMsg);

        /// <summary>
        /// Reloads an earlier plaza handover by its uuid, so a past handover can be shown or
        /// reprinted.
        /// </summary>
        PlazaCheckoutCenterHandoverModel QueryPlazaHandoverHistoryData(string uuid);
    }
}
