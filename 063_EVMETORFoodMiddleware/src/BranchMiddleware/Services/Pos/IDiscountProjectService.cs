/*
 * Looks up discount and member pricing schemes: discount projects, limited to available ones when
 * the flag is true, the nearest marketing project, a member scheme chosen from a VipMemberModel,
 * and single schemes fetched by project number. Member lookups return DisprojectMasterModel while
 * plain discount lookups return DiscountProjectModel, so the two getters keyed by project number
 * are not interchangeable.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IDiscountProjectService
    {
        /// <summary>
        /// 获取所有的折扣活动
        /// </summary>
        /// <returns></returns>
        IList<DiscountProjectModel> GetAllDiscountProject(bool avaliableOnly);

        /// <summary>
        /// 获取最近的营销活动
        /// </summary>
        /// <returns></returns>
        DiscountProjectModel GetNearestMarketingDisProject();

        /// <summary>
        /// 获取会员方案
        /// </summary>
        /// <returns></returns>
        DisprojectMasterModel GetMemberDiscount(VipMemberModel member);

        /// <summary>
        /// 根据会员方案编号获取会员方案
        /// </summary>
        /// <returns></returns>
        DisprojectMasterModel GetMemberDiscountByNo(string projectNo);

        /// <summary>
        /// 根据折扣方案编号获取折扣方案
        /// </summary>
        /// <returns></returns>
        DiscountProjectModel GetDiscountProjectByNo(string projectNo);
    }
}
