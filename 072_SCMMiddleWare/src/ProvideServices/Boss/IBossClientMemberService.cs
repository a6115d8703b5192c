using SCM.MiddleWare.Models.Boss;
using System.Collections.Generic;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// Member figures for the owner client. Unlike the statistics contracts, branchNo comes before
    /// dataType here, so callers passing arguments by position must keep this order. Discount,
    /// recharge and coupon queries document a date-and-time format, while pay, active and sleeping
    /// queries document a date-only format.
    /// </summary>
    public interface IBossClientMemberService : IProductBusiness
    {
        /// <summary>
        /// 会员折扣
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-13 00:00:00</param>
        /// <param name="endDate">yyyy-MM-13 00:00:00</param>
        /// <returns>会员折扣</returns>
        List<MemberDiscountModel> GetMemberDiscountData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-13 00:00:00</param>
        /// <param name="endDate">yyyy-MM-13 00:00:00</param>
        /// <returns>会员充值</returns>
        List<MembersRechargeModel> GetMembersRechargeData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>会员消费</returns>
        List<MembersPayModel> GetMembersPayData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 活跃会员 
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>活跃会员</returns>
        List<ActiveMemberModel> GetActiveMemberData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 休眠会员 
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>休眠会员</returns>
        List<SleepingMemberModel> GetSleepingMemberData(string branchNo, int dataType, string beginDate, string endDate);
        /// <summary>
        /// 优惠券统计
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="beginDate">yyyy-MM-13 00:00:00</param>
        /// <param name="endDate">yyyy-MM-13 00:00:00</param>
        /// <returns>优惠券统计</returns>
        List<CouponStatisticsModel> GetCouponStatisticsData(string branchNo, int dataType, string beginDate, string endDate);
    }
}
