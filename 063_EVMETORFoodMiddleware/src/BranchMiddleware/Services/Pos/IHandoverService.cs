/*
 * Declares the shift handover contract. HandoverInit builds a HandoverPrintModel from the
 * successor, the operator, the account amount, a memo, the general settings and optional start and
 * end strings, and HandOver takes that model type. PlazaCheckoutCenterHandoverInit and
 * PlazaCheckoutCenterHandover form the same pair around PlazaCheckoutCenterHandoverModel, which
 * QueryPlazaHandoverHistoryData also returns for a uuid. GetHandoverTime is overloaded: one form
 * passes nullable begin and end times out, the other returns a single nullable time. The alias
 * pins SysSettingModel to the EVMETOR.Middleware.Models.Sys type, so GeneralSettingModel in both
 * Init signatures comes from there.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IHandoverService
    {
        /// <summary>
        /// 获取交班时间
        /// </summary>
        /// <returns></returns>
        void GetHandoverTime(string operId, out DateTime? beginTime, out DateTime? endTime);

        /// <summary>
        /// 交班初始化
        /// </summary>
        /// <returns></returns>
        HandoverPrintModel HandoverInit(OperatorModel successors, OperatorModel oper, double accountAmt,string memo,SysSettingModel.GeneralSettingModel genSetting, string dtStart = "", string dtEnd = "");

        /// <summary>
        /// Total through Autohand take no arguments and return nothing, so they act only through
        /// side effects in the implementation.
        /// </summary>
        void Total();
        void Detail();
        void Back();
        void Allowance();
        void Cash();
        void Deposit();
        void Autohand();
        /// <summary>
        /// 交班
        /// </summary>
        /// <returns></returns>
        bool HandOver(string operId, OperatorModel successors, string memo, HandoverPrintModel handoverPrintData);

        /// <summary>
        /// 判断是否出现交班提示
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        DateTime? GetHandoverTime(string operId);

        /// <summary>
        /// 获取交班提示
        /// </summary>
        /// <returns></returns>
        string GetHandoverPrompt();

        /// <summary>
        /// 中央冲台交班
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <param name="successors"></param>
        /// <param name="oper"></param>
        /// <param name="accountAmt"></param>
        /// <param name="memo"></param>
        /// <param name="genSetting"></param>
        /// <returns></returns>
        PlazaCheckoutCenterHandoverModel PlazaCheckoutCenterHandoverInit(string plazaCheckoutCenterBranchNo, string dtBeginStr, string dtEndStr, OperatorModel successors, OperatorModel oper, double accountAmt, string memo, SysSettingModel.GeneralSettingModel genSetting);
        /// <summary>
        /// Unlike HandOver, this method returns a failure message through the out errMsg along with
        /// the boolean, and it takes the model type that PlazaCheckoutCenterHandoverInit returns.
        /// </summary>
        bool PlazaCheckoutCenterHandover(string operId, OperatorModel successors, string memo, PlazaCheckoutCenterHandoverModel plazaHandoverModel, out string errMsg);
        /// <summary>
        /// 中央冲台实时查询门店交班历史数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        PlazaCheckoutCenterHandoverModel QueryPlazaHandoverHistoryData(string uuid);
    }
}
