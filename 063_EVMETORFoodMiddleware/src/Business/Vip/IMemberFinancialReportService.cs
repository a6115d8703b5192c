using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 会员财务报表
    /// </summary>
    public interface IMemberFinancialReportService
    {
        /// <summary>
        /// Member financial report data returned as an untyped object; the branch versions below
        /// are split by audit date and by settlement date.
        /// </summary>
        object GetMemberFinancilData(WebRequestModel request);
        /// <summary>
        /// Member points report data; GetMemberPointDataForBranch gives the same points broken down
        /// per branch.
        /// </summary>
        object GetMemberPointData(WebRequestModel request);
        /// <summary>
        /// 会员财务分公司报表数据  审核日期
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetMemberFinancilDataForBranch1(WebRequestModel request);
        /// <summary>
        /// 会员财务分公司报表数据  结算日期
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetMemberFinancilDataForBranch2(WebRequestModel request);
        /// <summary>
        /// 会员积分分公司报表数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetMemberPointDataForBranch(WebRequestModel request);
    }
}
