using SCM.MiddleWare.Models;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// Response-wrapped counterpart of IBossClientMemberService. It keeps branchNo first, then
    /// dataType, even though the param docs list dataType first.
    /// </summary>
    public interface IMemberService
    {
        /// <summary>
        /// 会员折扣
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetMemberDiscountData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 会员储值
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetMembersRechargeData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetMembersPayData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 获取活跃会员统计
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetActiveMemberData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 获取休眠会员统计
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetSleepingMemberData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 获取优惠券统计
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetCouponStatisticsData(string branchNo, int dataType, string beginDate, string endDate);
    }
}
