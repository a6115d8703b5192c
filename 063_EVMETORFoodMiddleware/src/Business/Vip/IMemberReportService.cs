using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员报表服务接口
    /// </summary>
    public interface IMemberReportService
    {
        /// <summary>
        /// 会员充值报表
        /// </summary>
        /// <returns>The recharge report.</returns>
        /// <param name="parameter">Parameter.</param>
        /// <param name="conditions">Conditions.</param>
        /// <param name="strError">String error.</param>
        object MemberRechargeReport(WebRequestModel parameter, IList<CondictionRule> conditions, out string strError);
        /// <summary>
        /// 数据中心会员充值报表,获取备注信息
        /// </summary>
        /// <returns>The recharge report.</returns>
        /// <param name="parameter">Parameter.</param>
        /// <param name="conditions">Conditions.</param>
        /// <param name="strError">String error.</param>
        object MemberRechargeReportOfMark(WebRequestModel parameter, IList<CondictionRule> conditions, out string strError);

        /// <summary>
        /// Reports hand back an untyped object, and a failure message goes out through strError, so
        /// callers should check strError before they use the result.
        /// </summary>
        object MemberPayReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Takes only the request model; unlike the recharge reports it accepts no separate
        /// condition rule list.
        /// </summary>
        object MemberConmuseReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Sits beside MemberConmuseReport with the same signature, so both are callable and
        /// callers choose which report they get.
        /// </summary>
        object MemberConmuseReportNew(WebRequestModel parameter, out string strError);

        /// <summary>
        /// 会员积分报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberPointReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// 会员积分报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberPointReportForBranch(WebRequestModel parameter, out string strError);


        /// <summary>
        /// 会员交易明细报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberTradeDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// 会员所有交易报表
        /// </summary>
        /// <returns>The oper pay report.</returns>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberOperPayReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// 会员菜品统计报表
        /// </summary>
        /// <returns>The dish count report.</returns>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberDishCountReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Unlike its neighbours this takes no strError, so failures cannot be reported through an
        /// out message here.
        /// </summary>
        object GetDishCountDetail(WebRequestModel parameter);

        /// <summary>
        /// Exchange detail; GetInnerMemberExchangeSummary gives the summary side of the same data.
        /// </summary>
        object GetInnerMemberExchangeDetail(WebRequestModel parameter, out string strError);

        /// <summary>
        /// 会员消费统计
        /// </summary>
        /// <returns>The cur report.</returns>
        /// <param name="parameter">Parameter.</param>
        /// <param name="strError">String error.</param>
        object MemberCurReport(WebRequestModel parameter, string tokenCode, out string strError);


        /// <summary>
        /// Same inputs as MemberCurReport, including the token code, which the other reports in
        /// this interface do not take.
        /// </summary>
        object MemberCurReportNew(WebRequestModel parameter, string tokenCode, out string strError);


        /// <summary>
        /// Consumption detail; the summary-level views come from the pay and dish summary reports.
        /// </summary>
        object MemberConsumeDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Returns a report on send-backs and reports failure through strError like the other
        /// reports.
        /// </summary>
        object MemberSendBackReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Detail rows for recharges; MemberRechargeReport gives the report-level view.
        /// </summary>
        object MemberRechargeDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Summary of member payments; MemberPaySummaryDetailReport gives the rows behind it.
        /// </summary>
        object MemberPaySummaryReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Detail rows for MemberPaySummaryReport, with the same request and error shape.
        /// </summary>
        object MemberPaySummaryDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Summary of member dishes; MemberDishDetailReport gives the rows behind it.
        /// </summary>
        object MemberDishSummaryReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Detail rows for MemberDishSummaryReport.
        /// </summary>
        object MemberDishDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Finance report; the New variant keeps the same signature, so both stay callable.
        /// </summary>
        object MemberFinanceReport(WebRequestModel parameter, out string strError);


        /// <summary>
        /// Same parameters as MemberFinanceReport; callers choose which version they get.
        /// </summary>
        object MemberFinanceReportNew(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Points summary; MemberDetailPointReport lists the individual point rows.
        /// </summary>
        object MemberSummaryPointReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Detail rows for MemberSummaryPointReport.
        /// </summary>
        object MemberDetailPointReport(WebRequestModel parameter, out string strError);


        /// <summary>
        /// Card stored-value summary; the detail report below gives its rows.
        /// </summary>
        object MemberCardStoreReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Detail rows for MemberCardStoreReport.
        /// </summary>
        object MemberCardStoreDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Finance reconciliation summary; MemberFinanceReconDetailReport gives its rows.
        /// </summary>
        object MemberFinanceReconReport(WebRequestModel parameter, out string strError);


        /// <summary>
        /// Detail rows for MemberFinanceReconReport.
        /// </summary>
        object MemberFinanceReconDetailReport(WebRequestModel parameter, out string strError);

        /// <summary>
        /// Summary companion to GetInnerMemberExchangeDetail.
        /// </summary>
        object GetInnerMemberExchangeSummary(WebRequestModel parameter, out string strError);
        /// <summary>
        /// Takes no strError, so any failure must travel inside the returned object.
        /// </summary>
        object MemberConsumeTicketReportQuery(WebRequestModel request);

        /// <summary>
        /// 获取营销员关系数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetMarketerRelationshipData(WebRequestModel request);

        /// <summary>
        /// 统计会员收支数据(查询存储过程中的JC开始时间,前后一天)
        /// </summary>
        /// <returns></returns>
        WebResponseModel QueryJcStartDate();

        /// <summary>
        /// 统计某一天会员收支数据
        /// </summary>
        /// <param name="jc_begin_date">账期开始时间</param>
        /// <param name="add_day">增加天数</param>
        /// <returns></returns>
        WebResponseModel SaveMemberIncomeAndExpenseDataSingle(string jc_begin_date, int add_day);

        /// <summary>
        /// 会员收支数据统计入库(BI每次执行时都保存昨天一天的数据)
        /// </summary>
        /// <returns></returns>
        WebResponseModel SaveMemberIncomeAndExpenseData();

        /// <summary>
        /// 查询会员收支数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string QueryMemberIncomeAndExpenseData(WebRequestModel request);

        //员工推荐充值额度统计
        object GetEmpRecommendRechargeStatistics(WebRequestModel request);
    }
}
